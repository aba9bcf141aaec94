// The scene, built in code as Unity would load it: every object is built inactive, its fields are
// set as the inspector would set them, then services, screens and UI are activated in that order.
// Sprites are blank placeholders and clips are silent.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// Every root made by Root, in the order made (Services, Screens, Canvas); Load activates them
	/// in that order and Program's show walks them in it too.
	/// </summary>
	public static List<GameObject> roots = new List<GameObject>();
	/// <summary>
	/// Refilled by each Load and keyed by clip name; the builders below look clips up here, so they
	/// can run only after Load has filled it.
	/// </summary>
	static Dictionary<string, AudioClip> clips;

	public static void Load()
	{
		Engine.NewScene();
		// Clearing roots keeps a second Load from listing or reactivating the objects an earlier
		// Load built.
		roots.Clear();
		Application.bundleIdentifier = "com.example.rhythm";
		clips = new Dictionary<string, AudioClip>();
		// One clip per name; the same objects go to LanguageAudio, the buttons and the play
		// screen, so a clip found by name is the one those others hold.
		foreach (string name in new[] { "click", "good", "miss", "passed", "menu_music" })
			clips[name] = new AudioClip(name, name == "menu_music" ? 20 : 2);

		Transform services = Root("Services");
		Obj("Main Camera", services, 0, 0).AddComponent<Camera>();
		GameObject core = Obj("GameManager", services, 0, 0);
		GameManager gameManager = core.AddComponent<GameManager>();
		gameManager.button_click = clips["click"];
		gameManager.fadeScreen = Sprite(Obj("Fade", services, 0, 0), 6, 10);
		// The fade sprite starts opaque black, with alpha 1.
		gameManager.fadeScreen.color = new Color(0, 0, 0, 1);
		core.AddComponent<KeyListener>();
		// LanguageAudio gets all five clips as an array, which GetSoundByName searches by name.
		core.AddComponent<LanguageAudio>().clips = new List<AudioClip>(clips.Values).ToArray();
		AdmobManager admob = core.AddComponent<AdmobManager>();
		admob.BannerAdType = AdmobAd.BannerAdType.Universal_Banner_320x50;
		admob.BannerAdPosition = AdmobAd.AdLayout.Bottom_Centered;
		core.AddComponent<ManagerGoogle>();
		core.AddComponent<BillingManager>();
		ObtavelPushService push = core.AddComponent<ObtavelPushService>();
		push.newsLink = "http://www.developer.example/news";
		Obj("AudioSourcePool", services, 0, 0);

		Transform screens = Root("Screens");
		MenuController menu = BuildMenu(screens, push);
		// The playground is built after the menu because its pause and game-over panels need the
		// PeppaLogoController that BuildMenu puts on the logo.
		PlaygroundController play = BuildPlayground(screens, menu.Logo.GetComponent<PeppaLogoController>());
		Obj("Splash", screens, 0, 0).AddComponent<SplashController>();

		Transform ui = Root("Canvas");
		// Program's press walks up from a control to the first GraphicRaycaster it meets, so
		// controls under Canvas can be pressed while this raycaster is enabled, unless a nearer
		// raycaster is found first.
		ui.gameObject.AddComponent<GraphicRaycaster>();
		BuildUI(ui);
		// bannerback belongs to the play screen, but it is a RectTransform object under Canvas;
		// because it is built after BuildUI, it is Canvas's last child.
		play.bannerback = Obj("bannerback", ui, 0, 0, true);
		play.bannerback.AddComponent<BannerPanelResizer>();

		// Objects built inside an inactive root stay inactive in the hierarchy until this loop
		// runs; objects deactivated on their own, such as the news panel, panels, blocks and hole
		// lights, stay hidden afterwards.
		foreach (GameObject root in roots)
			root.SetActive(true);
	}

	static MenuController BuildMenu(Transform screens, ObtavelPushService push)
	{
		GameObject go = Obj("Menu", screens, 0, 0);
		MenuController menu = go.AddComponent<MenuController>();
		menu.MenuSource = go.AddComponent<AudioSource>();
		menu.MenuMusic = clips["menu_music"];
		menu.SideL = Sprite(Obj("SideL", go.transform, -3, 0), 1, 10).gameObject;
		menu.SideR = Sprite(Obj("SideR", go.transform, 3, 0), 1, 10).gameObject;
		menu.Logo = Sprite(Obj("Logo", go.transform, 0, 4), 4, 2).gameObject;
		menu.Logo.AddComponent<PeppaLogoController>().anim = Skeleton(menu.Logo);
		menu.Light = Sprite(Obj("Light", go.transform, 0, 0), 6, 10).gameObject;
		menu.Light.GetComponent<SpriteRenderer>().color.a = 0;

		menu.PlayButton = Align("PlayGroup", go.transform, PNAlignment.vAlignment.center, PNAlignment.hAlignment.center, 0, 0.5f);
		SpriteButton("Play", menu.PlayButton.transform, 0, 0, ButtonController.Button.Play);
		// The left and right groups mirror each other with x offsets 1 and -1; their buttons stack
		// upward at y 0, 1.2 and 2.4.
		menu.LeftButtons = Align("LeftButtons", go.transform, PNAlignment.vAlignment.bottom, PNAlignment.hAlignment.left, 1, 1.5f);
		// Sounds and Music are radio buttons, so each gets four state sprites; the menu keeps
		// references to both.
		menu.sounds_btn = SpriteButton("Sounds", menu.LeftButtons.transform, 0, 0, ButtonController.Button.Sounds, true);
		menu.music_btn = SpriteButton("Music", menu.LeftButtons.transform, 0, 1.2f, ButtonController.Button.Music, true);
		SpriteButton("Rate", menu.LeftButtons.transform, 0, 2.4f, ButtonController.Button.RateBtn);
		menu.RightButtons = Align("RightButtons", go.transform, PNAlignment.vAlignment.bottom, PNAlignment.hAlignment.right, -1, 1.5f);
		SpriteButton("Web", menu.RightButtons.transform, 0, 0, ButtonController.Button.WebBtn);
		SpriteButton("Purchase", menu.RightButtons.transform, 0, 1.2f, ButtonController.Button.Purchase);
		// The News button is a PNButton, not a ButtonController, so it gets no click sound.
		NewsButton("News", menu.RightButtons.transform, 0, 2.4f, PNButton.Button.News);
		menu.HippaMenu = Align("HippaMenu", go.transform, PNAlignment.vAlignment.center, PNAlignment.hAlignment.center, 0, -1.5f);
		Skeleton(Sprite(menu.HippaMenu, 2, 2).gameObject);

		// The news panel hangs under Menu but is handed to the push service; it holds Action at
		// its bottom and Exit at its upper right, and it starts hidden.
		push.newsPanel = Align("NewsPanel", go.transform, PNAlignment.vAlignment.center, PNAlignment.hAlignment.center, 0, 0);
		Sprite(push.newsPanel, 5, 6);
		NewsButton("Action", push.newsPanel.transform, 0, -1.5f, PNButton.Button.Action);
		NewsButton("Exit", push.newsPanel.transform, 2, 2.5f, PNButton.Button.Exit);
		push.newsPanel.SetActive(false);
		return menu;
	}

	static PlaygroundController BuildPlayground(Transform screens, PeppaLogoController logo)
	{
		GameObject go = Obj("Playground", screens, 0, 0);
		PlaygroundController play = go.AddComponent<PlaygroundController>();
		play.Movespeed = 2;
		play.TableLine = 3;
		// This overrides the field default of 1: Process spawns on its first frame, because
		// spawnTimer starts at 0, and then every 1.2 s, but SpawnBlock adds nothing while all six
		// blocks are active.
		play.SpawnInterval = 1.2f;
		play.GoodSound = clips["good"];
		play.MisclickSound = clips["miss"];
		play.PassedBySound = clips["passed"];

		// All four holes start at the origin; PlaygroundController.Init spreads them along
		// TableLine. For example, a screen width of 8 gives lineLength 2 and hole x values of
		// left+1, +3, +5 and +7.
		play.Holes = new HoleScr[4];
		for (int i = 0; i < play.Holes.Length; i++)
		{
			GameObject hole = Obj("Hole" + i, go.transform, 0, 0);
			Sprite(hole, 1.4f, 1);
			hole.AddComponent<BoxCollider2D>();
			hole.AddComponent<AudioSource>();
			play.Holes[i] = hole.AddComponent<HoleScr>();
			play.Holes[i].ChildLight = Sprite(Obj("HoleLight" + i, hole.transform, 0, 0), 1.4f, 1).gameObject;
			play.Holes[i].ChildLightLine = Sprite(Obj("HoleLine" + i, hole.transform, 0, 0), 1, 0.5f).gameObject;
			play.Holes[i].ChildLight.SetActive(false);
			play.Holes[i].ChildLightLine.SetActive(false);
			play.Holes[i].GoodColor = new Color(0, 1, 0);
			play.Holes[i].BadColor = new Color(1, 0, 0);
		}

		// The six blocks are an inactive pool that SpawnBlock reuses. With height 1, a block
		// starts one unit below the screen, and BlockInReach accepts it only while its y is
		// strictly between 2 and 4.
		play.Blocks = new BlockScr[6];
		for (int i = 0; i < play.Blocks.Length; i++)
		{
			GameObject block = Obj("Block" + i, go.transform, 0, 0);
			Sprite(block, 1, 1);
			block.AddComponent<BoxCollider2D>();
			play.Blocks[i] = block.AddComponent<BlockScr>();
			play.Blocks[i].GlowRend = Sprite(Obj("Glow" + i, block.transform, 0, 0), 1.2f, 1.2f);
			// The tip sits one unit below its block and stays hidden; only the game's first
			// spawned block is marked Tutorial.
			play.Blocks[i].TutorialChild = Sprite(Obj("Tip" + i, block.transform, 0, -1), 2, 0.5f).gameObject;
			play.Blocks[i].TutorialChild.SetActive(false);
			block.SetActive(false);
		}

		SpriteButton("Pause", go.transform, 2.5f, 4.5f, ButtonController.Button.Pause);
		play.PausePanel = Panel("PausePanel", go.transform, "Pause", logo);
		play.GameOverPanel = Panel("GameOver", go.transform, "Over", logo);

		LightController lights = Obj("StageLights", go.transform, 0, 0).AddComponent<LightController>();
		lights.LightsObj = new GameObject[2];
		lights.LightsScr = new Lights[2];
		for (int i = 0; i < 2; i++)
		{
			// The spots land at x -2 and 2 (i * 4 - 2) and y 4, on either side of the disco light
			// at 4.5.
			lights.LightsObj[i] = Sprite(Obj("Spot" + i, lights.transform, i * 4 - 2, 4), 1, 4).gameObject;
			lights.LightsScr[i] = lights.LightsObj[i].AddComponent<Lights>();
		}
		lights.CenterLight = Sprite(Obj("Disko", lights.transform, 0, 4.5f), 1, 1).gameObject.AddComponent<DiskoLight>();
		lights.CenterLight.RotateSpeed = 90;

		// The dancer sits at world x 0 because every parent is at the origin, so any press point
		// with x below 0 selects move_left and any other selects move_right.
		GameObject dancer = Sprite(Obj("Dancer", go.transform, 0, -2.5f), 2, 3).gameObject;
		dancer.AddComponent<PlayerSpineSequenceController>().anim = Skeleton(dancer);
		return play;
	}

	// A panel of the play screen with its Menu and Restart buttons; the Menu button makes the logo dance.
	static GameObject Panel(string name, Transform parent, string prefix, PeppaLogoController logo)
	{
		GameObject panel = Obj(name, parent, 0, 0);
		// Menu sits 0.8 above the panel centre and Restart 0.8 below it; plc receives the logo
		// passed in.
		SpriteButton(prefix + "Menu", panel.transform, 0, 0.8f, ButtonController.Button.Menu).plc = logo;
		SpriteButton(prefix + "Restart", panel.transform, 0, -0.8f, ButtonController.Button.Restart);
		panel.SetActive(false);
		return panel;
	}

	static void BuildUI(Transform ui)
	{
		SettingsPanel settings = Obj("SettingsUI", ui, 0, 0).AddComponent<SettingsPanel>();
		settings.box = (RectTransform)Obj("SettingsBox", settings.transform, 0, 0, true).transform;
		Control(Obj("Settings", settings.box, 0, 0), settings.OpenSettingsPanel);
		CanvasBlocker blocker = Obj("Blocker", settings.transform, 0, 0).AddComponent<CanvasBlocker>();
		// The Button gives Program's press something to invoke on the blocker; its one listener
		// passes a new BaseEventData to CanvasBlocker.Action.
		blocker.gameObject.AddComponent<Button>().onClick.AddListener(() => blocker.Action(new BaseEventData()));
		settings.blocker = blocker.gameObject;
		settings.panel = (RectTransform)Obj("SettingsPanel", settings.transform, 0, 0, true).transform;
		SettingToggle("MusicToggle", settings.panel, AudioToggle.Toggles.Music);
		SettingToggle("SoundsToggle", settings.panel, AudioToggle.Toggles.Sounds);

		QuitMenu quit = Obj("QuitMenu", ui, 0, 0).AddComponent<QuitMenu>();
		// Because this raycaster is nearer than Canvas's, press finds it first for OK and Cancel;
		// while it is disabled, those controls report no control even if Canvas's raycaster is
		// enabled.
		quit.PanelRaycaster = quit.gameObject.AddComponent<GraphicRaycaster>();
		quit.BackObject = Obj("QuitBack", quit.transform, 0, 0);
		// Program's show prints this Image's alpha.
		quit.BackPanel = quit.BackObject.AddComponent<Image>();
		quit.QuitMenuPanel = (RectTransform)Obj("QuitPanel", quit.transform, 0, 0, true).transform;
		Control(Obj("OK", quit.QuitMenuPanel, 0, 0), quit.OkPressed);
		Control(Obj("Cancel", quit.QuitMenuPanel, 0, 0), quit.CancelPressed);

		GameObject purchase = Obj("PurchaseButton", ui, 0, 0);
		Control(purchase, purchase.AddComponent<PurchaseButton>().Action);
		GameObject site = Obj("Site", ui, 0, 0);
		Control(site, site.AddComponent<OpenURL>().Action);
	}

	static Transform Root(string name)
	{
		GameObject root = new GameObject(name);
		// The root is inactive from the start, so nothing under it is active until Load's final
		// loop.
		root.SetActive(false);
		roots.Add(root);
		return root.transform;
	}

	static GameObject Obj(string name, Transform parent, float x, float y, bool rect = false)
	{
		GameObject go = new GameObject(name);
		// A RectTransform, when asked for, is added before parenting, so the object is placed
		// through it.
		if (rect) go.AddComponent<RectTransform>();
		// Passing false keeps the object's local values rather than its world position, so the
		// localPosition set next is relative to the parent.
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	static SpriteRenderer Sprite(GameObject go, float width, float height)
	{
		SpriteRenderer renderer = go.AddComponent<SpriteRenderer>();
		// The sprite takes the object's name, which Program's show prints, and is sized width by
		// height.
		renderer.sprite = new Sprite(go.name, width, height);
		return renderer;
	}

	// Placeholders for a button's states: up and down, and for a radio the same when off.
	static Sprite[] Sprites(string name, int count)
	{
		string[] states = { "up", "down", "off_up", "off_down" };
		Sprite[] sprites = new Sprite[count];
		// count may be at most 4, since states has four entries; the results are named like
		// Play_up and Play_down.
		for (int i = 0; i < count; i++)
			sprites[i] = new Sprite(name + "_" + states[i], 1, 1);
		return sprites;
	}

	static GameObject Touchable(string name, Transform parent, float x, float y)
	{
		GameObject go = Obj(name, parent, x, y);
		Sprite(go, 1, 1);
		// The collider lets point-overlap queries, such as InputManager's
		// Physics2D.OverlapPointAll, find the object.
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static ButtonController SpriteButton(string name, Transform parent, float x, float y, ButtonController.Button type, bool radio = false)
	{
		ButtonController button = Touchable(name, parent, x, y).AddComponent<ButtonController>();
		button.type = type;
		button.radio = radio;
		// Radio buttons get four sprites and the others get two.
		button.sprites = Sprites(name, radio ? 4 : 2);
		button.click_sound = clips["click"];
		return button;
	}

	static void NewsButton(string name, Transform parent, float x, float y, PNButton.Button type)
	{
		PNButton button = Touchable(name, parent, x, y).AddComponent<PNButton>();
		button.type = type;
		button.sprites = Sprites(name, 2);
	}

	static GameObject Align(string name, Transform parent, PNAlignment.vAlignment v, PNAlignment.hAlignment h, float xOffset, float yOffset)
	{
		GameObject go = Obj(name, parent, 0, 0);
		PNAlignment align = go.AddComponent<PNAlignment>();
		align.alObj = go;
		align.vAlign = v;
		align.hAlign = h;
		align.xOffset = xOffset;
		align.yOffset = yOffset;
		return go;
	}

	// A skeleton whose starting animation, as the inspector sets it, is its idle.
	static SkeletonAnimation Skeleton(GameObject go)
	{
		SkeletonAnimation anim = go.AddComponent<SkeletonAnimation>();
		// Track 0 loops idle, so Program's show, which reads GetCurrent(0).name, finds a current
		// animation on every skeleton built here.
		anim.state.SetAnimation(0, "idle", true);
		return anim;
	}

	// A UI control: its click sound, then its action, as wired in the inspector.
	static void Control(GameObject go, UnityAction action)
	{
		Button button = go.AddComponent<Button>();
		// UnityEvent listeners run in the order added, so the click sound plays before the action.
		button.onClick.AddListener(go.AddComponent<ButtonClickSound>().PlaySound);
		button.onClick.AddListener(action);
	}

	static void SettingToggle(string name, Transform parent, AudioToggle.Toggles type)
	{
		GameObject go = Obj(name, parent, 0, 0);
		Toggle toggle = go.AddComponent<Toggle>();
		AudioToggle audio = go.AddComponent<AudioToggle>();
		audio.ToggleType = type;
		ButtonClickSound click = go.AddComponent<ButtonClickSound>();
		// Setting isOn to a new value raises onValueChanged, so each flip from press plays the
		// click whichever way the toggle turns; AudioToggle.Action then gets the new value.
		toggle.onValueChanged.AddListener(on => click.PlaySound());
		toggle.onValueChanged.AddListener(audio.Action);
	}
}
