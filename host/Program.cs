// The start: loads the scene, then runs frames on the commands read from standard input, one a
// line, and quits at the end of input. See README.md for the commands.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scene.Load();
		string line;
		while (!Application.isQuitting && (line = Console.ReadLine()) != null)
			Command(line);
		Application.Quit();
	}

	public static void Command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string arg = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "wait":
				for (int i = (int)(float.Parse(arg, CultureInfo.InvariantCulture) * 60); i > 0 && !Application.isQuitting; i--)
					Engine.Frame();
				break;
			case "tap":
				Tap(arg);
				break;
			case "press":
				Press(arg);
				break;
			case "key":
				Input.keyDown = Enum.Parse<KeyCode>(arg, true);
				Engine.Frame();
				Input.keyDown = KeyCode.None;
				break;
			case "background":
			case "foreground":
				Engine.Broadcast("OnApplicationPause", words[0] == "background");
				break;
			case "show":
				Show();
				break;
			case "quit":
				Application.Quit();
				break;
			case "":
				break;
			default:
				Console.WriteLine("unknown command: " + line);
				break;
		}
	}

	// Mouse down on the object's screen point for one frame, up the next.
	static void Tap(string name)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			Console.WriteLine("no active object " + name);
			return;
		}
		Input.mousePosition = Camera.main.WorldToScreenPoint(target.transform.position);
		Input.mouseDown = Input.mouseHeld = true;
		Engine.Frame();
		Input.mouseDown = Input.mouseHeld = false;
		Input.mouseUp = true;
		Engine.Frame();
		Input.mouseUp = false;
	}

	// A click as Unity's event system makes it: it reaches an active control below an enabled
	// raycaster; a toggle flips, a button calls its listeners. "ad" is the ad on show.
	static void Press(string name)
	{
		if (name == "ad")
		{
			AdmobAd.Instance().Tap();
			return;
		}
		GameObject target = GameObject.Find(name);
		GraphicRaycaster raycaster = null;
		for (Transform t = target == null ? null : target.transform; t != null && raycaster == null; t = t.parent)
			raycaster = t.GetComponent<GraphicRaycaster>();
		if (raycaster == null || !raycaster.enabled)
		{
			Console.WriteLine("no control " + name + " to press");
			return;
		}
		Toggle toggle = target.GetComponent<Toggle>();
		if (toggle != null) toggle.isOn = !toggle.isOn;
		else target.GetComponent<Button>().onClick.Invoke();
	}

	static void Show()
	{
		GameManager game = GameManager.Instance;
		Console.WriteLine("screen " + game.gSceneName + ", paused " + game.gPaused + ", loading " + game.gLoading);
		foreach (GameObject root in Scene.roots)
			Show(root.transform, "");
	}

	static void Show(Transform t, string indent)
	{
		if (!t.gameObject.activeInHierarchy) return;
		string line = indent + t.name + " " + (Vector2)t.position;
		SpriteRenderer sprite = t.GetComponent<SpriteRenderer>();
		if (sprite != null) line += " alpha " + sprite.color.a.ToString("F2", CultureInfo.InvariantCulture) + " sprite " + sprite.sprite.name;
		Image image = t.GetComponent<Image>();
		if (image != null) line += " alpha " + image.color.a.ToString("F2", CultureInfo.InvariantCulture);
		Toggle toggle = t.GetComponent<Toggle>();
		if (toggle != null) line += " on " + toggle.isOn;
		SkeletonAnimation anim = t.GetComponent<SkeletonAnimation>();
		if (anim != null) line += " animation " + anim.state.GetCurrent(0).name;
		Console.WriteLine(line);
		foreach (Transform child in t)
			Show(child, indent + "  ");
	}
}
