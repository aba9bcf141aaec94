/*
 * Runs the app's screen flow and its pause state. Init fills a table mapping each scene to its
 * root object and its Init, Release and Process callbacks, then hides every root. LayoutTransition
 * fades the fadeScreen sprite in, releases and hides the current screen, shuts down input,
 * transitions and audio, then shows the next screen, runs its Init and fades back out. While no
 * transition is loading, Update polls input and calls the current screen's Process.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public bool gPaused;
    public bool gLoading;

    public SpriteRenderer fadeScreen;

    /// <summary>
    /// Only Menu, Playground and Splash get entries in Init, and LayoutTransition looks up keys
    /// directly, so scenes passed to it must be among these.
    /// </summary>
    public Dictionary<Scenes, SceneReference> tLayouts;

    public Scenes gSceneName;
    /// <summary>
    /// Init sets this to an empty SceneReference, so Process stays null until a screen opens.
    /// </summary>
    public SceneReference gLayout;

    public float fadeTime = 0.5f;

    public bool firstInit = false;

    public AudioClip button_click;

    public enum Scenes
    {
        None = 0,
        Menu,
        Playground,
        Splash,
        HowToPlay
    }

    public class SceneReference
    {
        public GameObject reference;
        public Callback Init;
        public Callback Release;
        public Callback Process;

        public SceneReference(GameObject _reference = null, Callback _Init = null, Callback _Release = null, Callback _Process = null)
        {
            reference = _reference;
            Init = _Init;
            Release = _Release;
            Process = _Process;
        }
    }

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // This must run first because LayoutTransition reads tLayouts and relies on gSceneName
        // being None to skip the fade-out.
        Init();

        LayoutTransition(Scenes.Menu);

        GoogleAnalytics.Instance.LogEvent("StartApplication", "StartApplication", string.Empty, 0);
    }

    public static T GetRandomEnum<T>()
    {
        System.Array values = System.Enum.GetValues(typeof(T));
        // Range with int bounds excludes the maximum, so every index from 0 to values.Length - 1
        // can be chosen.
        return (T)values.GetValue(UnityEngine.Random.Range(0, values.Length));
    }

    void AddLayout(Scenes scene, BaseController layout)
    {
        tLayouts.Add(scene, new SceneReference(layout.self, layout.Init, layout.Release, layout.Process));
    }

    void Init()
    {
        GTransitions.Init();
        AudioController.Init();

        // This reserves room for 200 tweeners and 10 sequences.
        DOTween.Init(true, true, LogBehaviour.Verbose).SetCapacity(200, 10);

        tLayouts = new Dictionary<Scenes, SceneReference>();

        AddLayout(Scenes.Menu, MenuController.Instance);
        AddLayout(Scenes.Playground, PlaygroundController.Instance);
        AddLayout(Scenes.Splash, SplashController.Instance);

        PrepareLayouts();

        gSceneName = Scenes.None;
        gLayout = new SceneReference();

        InputManager.Instance.Init();
        ManagerGoogle.Instance.Init();

        Time.timeScale = 1f;
        gPaused = false;
    }

	void PrepareLayouts()
    {
		foreach (KeyValuePair<Scenes, SceneReference> layout in tLayouts)
			layout.Value.reference.SetActive(false);
    }

    public void Pause(bool pause)
    {
        gPaused = pause;

        // With a time scale of 0, scaled-time tweens such as the screen fades stop advancing until
        // unpaused.
        Time.timeScale = gPaused ? 0 : 1;

        AudioController.Pause(pause);
    }

    public void ExitGame()
    {
        PlayerPrefs.Save();

        Application.Quit();
    }

    public void OnApplicationPause(bool pause)
    {
        // ORing with gPaused keeps a game the player paused frozen when the app resumes: gPaused
        // true and pause false still gives time scale 0.
        pause = gPaused || pause;
        Time.timeScale = pause ? 0 : 1;
    }

    public void OnApplicationQuit()
    {
        PlayerPrefs.Save();

        GoogleAnalytics.Instance.LogEvent("CloseApplication", "CloseApplication", string.Empty, 0);
    }

    public void LayoutBack()
    {
    }

    public void SceneTransition(bool open, TweenCallback callback)
    {
        if (open)
        {
            // Once the fade to transparent completes, the sprite is disabled before the caller's
            // callback runs.
            TweenCallback onOpened = () => { fadeScreen.gameObject.SetActive(false); if (callback != null) callback(); };
            fadeScreen.DOFade(0, fadeTime).OnComplete(onOpened);
        }
        else
        {
            // The sprite is enabled before fading to opaque so the fade is visible.
            fadeScreen.gameObject.SetActive(true);
            fadeScreen.DOFade(1, fadeTime).OnComplete(callback);
        }
    }

    public void LayoutTransition(Scenes to)
    {
        // This stays true until the fade-in completes, so Update skips input and Process during
        // the whole transition.
        gLoading = true;
        Callback StartLayout = () =>
        {
            SceneReference next = tLayouts[to];

            // The banner background is shown only on the Playground screen.
            PlaygroundController.Instance.bannerback.SetActive(to == Scenes.Playground);

            gSceneName = to;
            gLayout = next;

            next.reference.SetActive(true);

            if (next.Init != null) next.Init();

            GoogleAnalytics.Instance.LogScreen(gSceneName.ToString());

            SceneTransition(true, () => { gLoading = false; });

        };

        // On the first call gSceneName is None, so nothing is faded out and the next screen starts
        // immediately.
        switch (gSceneName)
        {
            case Scenes.None:
                StartLayout();
                break;

            default:
                SceneReference previous = tLayouts[gSceneName];

                SceneTransition(false, () =>
                {
                    // This cleanup runs only once the screen is fully covered: the old screen's
                    // Release runs, its root is hidden, the shared systems are released, and a
                    // collection runs before the next screen starts.
                    if (previous.Release != null) previous.Release();
                    previous.reference.SetActive(false);

                    InputManager.Instance.Release();
                    GTransitions.Release();
                    AudioController.Release();

                    System.GC.Collect();
                    StartLayout();
                });

                break;
        }
    }

    // Update is called once per frame
    void Update()
    {
        GTransitions.Update();

        // This re-forces a time scale of 0 every frame while gPaused, in case anything restored
        // it.
        if (gPaused && Time.timeScale > 0)
        {
            Time.timeScale = 0;
        }

        if (!gLoading)
        {
            InputManager.Instance.Process();

            if (Input.GetKeyDown(KeyCode.Escape)) LayoutBack();

            if (gLayout.Process != null) gLayout.Process();
        }
    }
}
