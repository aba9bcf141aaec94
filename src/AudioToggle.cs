/*
 * Keeps a UI Toggle in step with the audio settings, where on means muted: each enable reads the
 * setting and Action writes it back inverted; Vibro does nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioToggle : MonoBehaviour {
	public enum Toggles{
		Music,
		Sounds,
		Vibro
	}
	
	public Toggles ToggleType;
	
	private Toggle toggle_cmp;
	
	void OnEnable(){
		Init();
	}
	
	private void Init(){
		toggle_cmp = GetComponent<Toggle>();
		
		bool value = false;
		
		switch(ToggleType){
		case Toggles.Music:
			value = !AudioController.IsMusicEnabled();
			break;
		case Toggles.Sounds:
			value = !AudioController.IsSoundsEnabled();
			break;
		case Toggles.Vibro:
			break;
		}

		// The listeners are swapped out while isOn is set, so Action does not fire and write the
		// value back.
		Toggle.ToggleEvent tmp = toggle_cmp.onValueChanged;
		toggle_cmp.onValueChanged = new Toggle.ToggleEvent();

		toggle_cmp.isOn = value;

		toggle_cmp.onValueChanged = tmp;
	}
	
	public void Action(bool param){
		Debug.Log("Toggle action = "+ToggleType);
		switch(ToggleType){
		case Toggles.Music:
			AudioController.EnableMusic(!param);
			break;
		case Toggles.Sounds:
			AudioController.EnableSounds(!param);
			break;
		case Toggles.Vibro:
			break;
		}
	}
}
