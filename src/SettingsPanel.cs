/*
 * Toggles a settings panel with a scale tween, swapping it with box and enabling the blocker while
 * open; a click on the blocker closes it.
 */
using UnityEngine;
using DG.Tweening;

public class SettingsPanel : MonoBehaviour {

	private bool panel_shown = false;

	public RectTransform panel;
	public RectTransform box;

	public GameObject blocker;

	public float anim_duration = 0.2f;
	public DG.Tweening.Ease easing = DG.Tweening.Ease.InCubic;

	public void OnEnable(){
		// Each enable starts hidden without animation.
		ShowPanel(false, false);

		CanvasBlocker.OnClick += OnBlockerClick;
	}

	public void OnDisable(){
		CanvasBlocker.OnClick -= OnBlockerClick;
	}


	private void OnBlockerClick(){
		ShowPanel(false);
	}

	private void ShowPanel(bool param, bool use_tween = true){
		panel_shown = param;

		if(use_tween){
			// Showing activates the panel before the scale-up so the tween is visible; hiding
			// deactivates it only when the scale-down ends.
			if(panel_shown){
				panel.gameObject.SetActive(panel_shown);
				box.gameObject.SetActive(!panel_shown);
			}

			panel.transform.DOScale(panel_shown ? Vector3.one : Vector3.zero, anim_duration).SetEase(easing).OnComplete(delegate{
				// Reads panel_shown when the tween ends, so a panel reopened mid-close stays
				// active.
				if(!panel_shown){
					box.gameObject.SetActive(!panel_shown);
					panel.gameObject.SetActive(panel_shown);
				}
			});
		}else{
			box.gameObject.SetActive(!panel_shown);
			panel.gameObject.SetActive(panel_shown);
			panel.transform.localScale = panel_shown ? Vector3.one : Vector3.zero;
		}

		blocker.SetActive(panel_shown);
	}

	public void OpenSettingsPanel(){
		ShowPanel(!panel_shown);
	}
}
