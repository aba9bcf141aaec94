// Stand-in for Unity's audio (UnityEngine): no sound is made. A source plays its clip for the
// clip's length in real time (unless looping), held while AudioListener.pause is set, and prints
// each play. Written from the game's calls, not from Unity's code.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;

		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;

		float played = -1;
		bool oneShot;

		public bool isPlaying { get { return played >= 0; } }

		public void Play()
		{
			if (!isActiveAndEnabled || clip == null) return;
			played = 0;
			Debug.Log("play " + clip.name + " on " + name);
		}

		public void Stop() { played = -1; }

		void Update()
		{
			if (!isPlaying || AudioListener.pause || loop) return;
			played += Time.unscaledDeltaTime;
			if (played < clip.length) return;
			Stop();
			if (oneShot) Destroy(gameObject);
		}

		void OnDisable() { Stop(); }

		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject go = new GameObject("One shot audio");
			go.transform.position = position;
			AudioSource source = go.AddComponent<AudioSource>();
			source.oneShot = true;
			source.clip = clip;
			source.Play();
		}
	}
}
