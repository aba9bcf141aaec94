/*
 * Plays GameManager's shared button click clip at the world origin when called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClickSound : MonoBehaviour {
	
	public void PlaySound () {
		AudioController.PlaySound(GameManager.Instance.button_click, Vector3.zero);
	}
}
