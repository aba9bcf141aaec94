/*
 * Provides static helpers: a pool of AudioSource components on the AudioSourcePool object for
 * one-shot sounds, a separate music source, and tracked DOTween sequences for timed sound lists
 * and music crossfades. It also has random, copy and shuffle helpers for collections. InitStreams
 * must run first, and ReleaseStreams stops the pooled sources and kills every tracked sequence.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

public static class Utils
{
	const string PAUSE = "||";
	static AudioClip clip;
	static AudioSource MusicSrc;
	static GameObject SrcParent;
	static List<AudioSource> Src = new List<AudioSource>();
	static List<Sequence> _tweens = new List<Sequence>();
	static int streams_count = 5;

	static AudioSource GetSrc()
	{
		// Returns the first idle pooled source. When all of them are playing, it creates a new one
		// and keeps it, so the pool only grows.
		AudioSource _res = null;
		for(int i=0;i<Src.Count;i++)
		{
			if(!Src[i].isPlaying)
			{
				_res = Src[i];
				break;
			}
		}
		if(_res == null)
		{
			_res = CreateSrc();
			Src.Add(_res);
		}
		return _res;
	}

	static AudioSource CreateSrc()
	{
		return SrcParent.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Must run before any sound call, because CreateSrc adds components to SrcParent and needs it
	/// set. The pool size can be overridden by the "StreamsCount" PlayerPrefs key and defaults to
	/// 5.
	/// </summary>
	public static void InitStreams()
	{
		SrcParent = GameObject.Find("AudioSourcePool");
		if(SrcParent==null)
		{
			Debug.Log("AudioSourcePool not found");
			return;
		}
		streams_count = PlayerPrefs.GetInt("StreamsCount",streams_count);
		for(int i=0;i<streams_count;i++)
		{
			Src.Add(CreateSrc());
		}
	}

	static void StopStreams()
	{
		for(int i=0;i<Src.Count;i++)
		{
			Src[i].Stop();
		}
	}

	public static void ReleaseStreams()
	{
		StopStreams();
		for(int i=0;i<_tweens.Count;i++)
		{
			_tweens[i].Kill();
		}
		_tweens.Clear();
	}

	public static void PlaySound(string[] snd_name,float interval=0)
	{
		AudioClip[] clips = new AudioClip[snd_name.Length];
		Sequence stack = DOTween.Sequence();
		_tweens.Add(stack);
		float cur_time = 0;
		stack.OnComplete(()=>
		                 {
			_tweens.Remove(stack);
		});
		for(int i=0;i<snd_name.Length;i++)
		{
			// An entry starting with "||" is a pause whose length in seconds follows the prefix,
			// so "||0.5" adds 0.5. A value that fails to parse adds nothing.
			if(snd_name[i].Substring(0,2).Equals(PAUSE))
			{
				float pause = 0;
				float.TryParse(snd_name[i].Substring(2),out pause);
				cur_time += pause;
				continue;
			}
			clips[i] = LanguageAudio.Instance.GetSoundByName(snd_name[i]);
			// A fresh local on each iteration gives each callback its own clip.
			AudioClip clip = clips[i];

			stack.InsertCallback(cur_time,()=>
             {
				Utils.PlayStream(clip);
			});
			// A missing clip still gets a callback, which plays nothing, but it adds no time. For
			// ["a", "||0.5", "b"] with a 1.2 second clip a and an interval of 0.1, a plays at 0
			// and b at 1.8.
			if(clips[i]==null)
			{
				Debug.Log("Sound "+snd_name[i]+" is null");
				continue;
			}
			cur_time += clips[i].length+interval;
		}
	}

	public static void CrossFadeMusic(string music,float fade = 0.5f)
	{
		AudioClip clip = LanguageAudio.Instance.GetSoundByName(music);
		Sequence fader = DOTween.Sequence();
		_tweens.Add(fader);

		if(MusicSrc==null)
		{
			// A source created here is not added to Src, so StopStreams does not stop it.
			MusicSrc = CreateSrc();
		}
		
		// The volume is captured before the fade-out, so the new clip fades back up to it. The
		// whole crossfade takes twice fade.
		float old_vol = MusicSrc.volume;
		fader.Append(MusicSrc.DOFade(0,fade));
		fader.AppendCallback(()=>
        {
			MusicSrc.clip = clip;
			MusicSrc.Play();
		});
		fader.Append(MusicSrc.DOFade(old_vol,fade));
		fader.AppendCallback(()=>
        {
			_tweens.Remove(fader);
		});
	}

	public static void PlayMusic(string music,AudioSource Src=null)
	{
		if(Src!=null)
		{
			// A passed source replaces the stored music source for later calls, including
			// CrossFadeMusic.
			MusicSrc = Src;
		}
		if(MusicSrc==null)
		{
			MusicSrc = CreateSrc();
		}
		AudioClip clip = LanguageAudio.Instance.GetSoundByName(music);
		AudioController.PlayMusic(MusicSrc,clip,true);
	}

	static void PlayStream(AudioClip clip)
	{
		if(clip!=null)
		{		
			AudioController.PlayStream(GetSrc(),clip);
		}
	}

	public static void PlaySound(string snd_name)
	{
		if(snd_name != string.Empty)
		{
			clip = LanguageAudio.Instance.GetSoundByName(snd_name);
			if(clip != null)
			{
				PlayStream(clip);
			}
			else
			{
				Debug.LogWarning("AudioClip null "+snd_name);
			}
		}
		else
		{
			Debug.Log("Utils.Play sound called with null argument");
		}
	}

	public static Vector2 ConvertPoint(Vector2 point, Camera Cam)
	{
		// Gives the world point in Cam that lies under the same screen pixel where the main camera
		// shows point.
		return Cam.ScreenToWorldPoint(Camera.main.WorldToScreenPoint(point));
	}

	public static T GetRandomEnum<T>()
	{
		System.Array values = System.Enum.GetValues(typeof(T));
		return (T)values.GetValue(UnityEngine.Random.Range(0,values.Length));
	}

	public static bool RandomBool()
	{
		return UnityEngine.Random.value > 0.5f;
	}
	public static List<T> Shuffle<T>(List<T> list)
	{
		int n = list.Count;
		List<T> _list = CopyList(list);

		// Runs a Fisher–Yates shuffle on a copy, leaving the caller's collection unchanged.
		// Because k is drawn before n is decremented, k can equal the new n, so an element may
		// stay in place.
		while (n > 0) 
		{
			int k = UnityEngine.Random.Range(0, n);
			n--;
			T temp = _list[n];
			_list[n] = _list[k];
			_list[k] = temp;
		}
		return _list;
	}
	public static T[] Shuffle<T>(T[] array)
	{
		int n = array.Length;
		T[] arr = CopyArray(array);
		
		while (n > 0) 
		{
			int k = UnityEngine.Random.Range(0, n);
			n--;
			T temp = arr[n];
			arr[n] = arr[k];
			arr[k] = temp;
		}
		return arr;
	}

	public static List<T> CopyList<T>(List<T> list)
	{
		int n = list.Count;
		List<T> _list = new List<T>();
		for(int i=0;i<n;i++)
		{
			_list.Add(list[i]);
		}
		return _list;
	}
	public static T[] CopyArray<T>(T[] array)
	{
		int n = array.Length;
		T[] arr = new T[n];
		for(int i=0;i<n;i++)
		{
			arr[i]=array[i];
		}
		return arr;
	}

	public static T GetRandomElement<T>(List<T> list)
	{
		return list[UnityEngine.Random.Range(0,list.Count)];
	}
	public static T GetRandomElement<T>(T[] array)
	{
		return array[UnityEngine.Random.Range(0,array.Length)];
	}

	public static string GetUID()
	{

        // A new GUID is made on every call but saved only when none is stored yet. After that, the
        // stored one is returned.
        string uid = Guid.NewGuid().ToString();

        if (PlayerPrefs.HasKey("UID"))
        {
            uid = PlayerPrefs.GetString("UID");
        }
        else
        {
            PlayerPrefs.SetString("UID", uid);
            PlayerPrefs.Save();
        }

        return uid;
    }

	public static void SetSpineAnimation(SkeletonAnimation anim,string clip1,string clip2="",bool delay=false,float from = 0,float to = 0)
	{
		if(anim==null)
		{
			Debug.Log("SetAnimation: Anim is null");
			return;
		}
		if(delay)
		{
			// The delayed call re-enters with delay false, so the animation is set once, after a
			// random wait between from and to that ignores time scale.
			DOVirtual.DelayedCall(UnityEngine.Random.Range(from,to),()=>SetSpineAnimation(anim,clip1,clip2),true);
			return;
		}
		if(clip1==string.Empty)
			return;
		// clip1 loops only when no clip2 is given. Otherwise clip2 is queued after it on track 0
		// and loops.
		anim.state.SetAnimation(0,clip1,clip2==string.Empty);
		if(clip2!=string.Empty)
		{
			anim.state.AddAnimation(0,clip2,true,0);
		}
	}
}
