/*
 * A sprite button driven by InputManager touch callbacks. Touch down takes input focus and shows
 * the pressed sprite. A move shows pressed or released depending on whether the point is over the
 * collider. Touch up releases focus and fires OnButtonPress only if it ends over the collider.
 * OnButtonPress plays the click clip and then acts on type: audio switches, scene changes, pause,
 * purchase, or store and web links. Radio buttons use a second pair of sprites when is_enabled is
 * false.
 */
using UnityEngine;
using System.Collections;

public class ButtonController : InputBase
{
	public enum Button 
	{
		Sounds,
		Music,
		Play,
		Settings,
		Pause,
		Resume,
		Menu,
		Restart,
		Purchase,
		HoleGreen,
		HoleBlue, 
		HoleRed,
		HoleYellow,
		RateBtn,
		WebBtn
	};

	public PeppaLogoController plc;
	public PlayerSpineSequenceController playerSpineScript;
	public Button type;
	/// <summary>
	/// Index 0 is released and 1 pressed; radio buttons also use 2 and 3 for the disabled state, so
	/// they need four sprites.
	/// </summary>
	public Sprite[] sprites;
	public bool radio;
	public bool is_enabled = true;

	private SpriteRenderer button_renderer;

	public AudioClip click_sound;

	void Awake(){
		button_renderer = gameObject.GetComponent<SpriteRenderer>();
	}

	void Start(){
		Init();
	}

	public void Init(){
		// Radio Music and Sounds buttons start from the stored audio setting; other types keep
		// is_enabled as set.
		if(radio){
			if(type == Button.Music){
				SwitchRadio(AudioController.IsMusicEnabled());
			}else if (type == Button.Sounds){
				SwitchRadio(AudioController.IsSoundsEnabled());
			}
		}
		ButtonUp();
	}

	public void SetButtonState(bool enable){
		is_enabled = enable;
		ButtonUp();
	}

	private void SwitchRadio(bool enable){
		is_enabled = enable;
	}

	public void SoundsButton(){
		// The setting is read back after toggling so the sprite shows the stored value.
		AudioController.EnableSounds(!AudioController.IsSoundsEnabled());
		SetButtonState(AudioController.IsSoundsEnabled());
	}

	public void MusicButton(){
		AudioController.EnableMusic(!AudioController.IsMusicEnabled());
		SetButtonState(AudioController.IsMusicEnabled());
	}

	public void PlayButton(){
		GameManager.Instance.LayoutTransition(GameManager.Scenes.Playground);
	}

	public void SettingsButton(){}

	public void MenuButton(){
		if(GameManager.Instance.gSceneName == GameManager.Scenes.Playground){
			// In the playground, a time scale below 1 is taken as paused and is undone before
			// leaving.
			if(Time.timeScale < 1){
				GameManager.Instance.Pause(false);
			}
		}
		GameManager.Instance.LayoutTransition(GameManager.Scenes.Menu);
	}

	private IEnumerator PeppaDance()
	{
		// WaitForSeconds counts scaled time, so the two-second wait relies on the game being
		// unpaused, which MenuButton ensures.
		yield return new WaitForSeconds(2.0f);
		plc.Dance ();
	}

	public void PauseButton(){
		if(!GameManager.Instance.gPaused){
			PlaygroundController.Instance.ShowPause(true);
		}else{
			PlaygroundController.Instance.ShowPause(false);
		}
	}

	public void ResumeButton(){}

	public void RestartButton(){
		// Unpauses first, or the fade to the new game would wait on a frozen time scale.
		if(GameManager.Instance.gPaused){
			GameManager.Instance.Pause(false);
		}
		GameManager.Instance.LayoutTransition(GameManager.Scenes.Playground);
	}

	public void PurchaseButton(){
		BillingManager.Instance.Purchase("admob");
	}

	public void OnButtonPress(){
		if(click_sound != null){
			AudioController.PlaySound(click_sound, Vector3.zero);
		}else{
			print("WARNING: Click sound is not attached to button '"+gameObject.name+"'");
		}

		// The hole types and Resume have no effect beyond the click sound.
		switch(type){
		case Button.Sounds:
			SoundsButton();
			break;
		case Button.Music:
			MusicButton();
			break;
		case Button.Play:
			// In the menu scene the press goes through MenuController instead of changing scene
			// directly.
			if(GameManager.Instance.gSceneName == GameManager.Scenes.Menu){
				MenuController.Instance.PlayButtonPress();
			}else{
				PlayButton();
			}
			break;
		case Button.Settings:
			SettingsButton();
			break;
		case Button.Menu:
		MenuButton();
		// The coroutine runs on GameManager's behaviour rather than on this button.
		GameManager.Instance.StartCoroutine(PeppaDance());
			break;
		case Button.Pause:
			PauseButton();
			break;
		case Button.Resume:
			ResumeButton();
			break;
		case Button.Restart:
			RestartButton();
			break;
		case Button.Purchase:
			PurchaseButton();
			break;
		case Button.RateBtn:
			GoToRateButton();
			break;
		case Button.WebBtn:
			GoToWebButton();
			break;	
		}
	}

	public void ButtonDown(){
		if(radio){
			button_renderer.sprite = is_enabled ? sprites[1] : sprites[3];
		}else{
			button_renderer.sprite = sprites[1];
		}
	}

	public void GoToRateButton(){
		Application.OpenURL("market://details?id="+Application.bundleIdentifier);
	}

	public void GoToWebButton(){
		Application.OpenURL("http://www.developer.example/");
	}

	public void ButtonUp(){
		if(radio){
			button_renderer.sprite = is_enabled ? sprites[0] : sprites[2];
		}else{
			button_renderer.sprite = sprites[0];
		}
	}

	public override bool OnTouchDown(Vector2 point){
		focus = true;

		InputManager.Instance.SetFocus(GetComponent<InputBase>());
		ButtonDown();

		return true;
	}


	public override bool OnTouchUp(Vector2 point){
		if(focus){
			focus = false;

			InputManager.Instance.RemoveFocus(GetComponent<InputBase>());
			ButtonUp();

			// Lifting off after sliding away from the button only restores its sprite; no press
			// fires.
			if(gameObject.GetComponent<Collider2D>().OverlapPoint(point)){
				OnButtonPress();
			}
		}

		return true;
	}

	public override bool OnTouchMove(Vector2 point){
		if(focus){
			if(gameObject.GetComponent<Collider2D>().OverlapPoint(point)){
				ButtonDown();
			}else{
				ButtonUp();
			}
		}

		return true;
	}

	public override bool OnTouchExit(Vector2 point){
		// Losing the touch drops focus without firing a press.
		focus = false;

		ButtonUp();

		return true;
	}
}
