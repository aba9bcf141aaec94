using UnityEngine;
using DG.Tweening;

public class SettingsPanel : MonoBehaviour {

	private bool pannel_shown = false;

	public RectTransform pannel;
	public RectTransform box;

	public GameObject blocker;

	public float anim_duration = 0.2f;
	public DG.Tweening.Ease easing = DG.Tweening.Ease.InCubic;

	public void OnEnable(){
		ShowPannel(false, false);

		CanvasBlocker.OnClick += OnBlockerClick;
	}

	public void OnDisable(){
		CanvasBlocker.OnClick -= OnBlockerClick;
	}


	private void OnBlockerClick(){
		ShowPannel(false);
	}

	/// <summary>
	/// When showing, the panel is activated before scaling up; when hiding, it is deactivated only
	/// after the scale-down completes, so the shrink stays visible.
	/// </summary>
	private void ShowPannel(bool param, bool use_tween = true){
		pannel_shown = param;

		if(use_tween){
			if(pannel_shown){
				pannel.gameObject.SetActive(pannel_shown);
				box.gameObject.SetActive(!pannel_shown);
			}

			pannel.transform.DOScale(pannel_shown ? Vector3.one : Vector3.zero, anim_duration).SetEase(easing).OnComplete(delegate{
				if(!pannel_shown){
					box.gameObject.SetActive(!pannel_shown);
					pannel.gameObject.SetActive(pannel_shown);
				}
			});
		}else{
			box.gameObject.SetActive(!pannel_shown);
			pannel.gameObject.SetActive(pannel_shown);
			pannel.transform.localScale = pannel_shown ? Vector3.one : Vector3.zero;
		}

		// The blocker switches immediately, without waiting for the tween, so outside clicks close
		// the panel at once.
		blocker.SetActive(pannel_shown);
	}

	public void OpenSettingsPannel(){
		ShowPannel(!pannel_shown);
	}
}
