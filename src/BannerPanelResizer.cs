/*
 * On each enable, sizes and anchors a UI panel to match the banner AdmobManager is set up to show,
 * so other UI can leave room; AdmobManager.Instance must exist by then.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(RectTransform))]
public class BannerPanelResizer : MonoBehaviour {
	
	private RectTransform panel;

	// Use this for initialization
	void Awake() {
		panel = GetComponent<RectTransform>();
	}
	

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		// Sized for the manager's banner type plus 5% margin.
		panel.sizeDelta = AdmobAd.Instance().GetAdSizeInPixels(AdmobManager.Instance.BannerAdType) * 1.05f;

		Vector2 anchor = GetAnchor(AdmobManager.Instance.BannerAdPosition);

		// Pivot, both anchors and a zero offset share one point, so the panel sits flush against
		// that edge or corner.
		panel.pivot = anchor;
		panel.anchorMax = anchor;
		panel.anchorMin = anchor;
		panel.anchoredPosition = Vector2.zero;
	}

	private Vector2 GetAnchor(AdmobAd.AdLayout ad_position){
		Vector2 anchor = Vector2.zero;

		// A layout not listed here keeps (0, 0), the bottom-left corner.
		switch(ad_position){
			case AdmobAd.AdLayout.Bottom_Centered:
				anchor.y = 0; anchor.x = 0.5f;
				break;
			case AdmobAd.AdLayout.Top_Centered:
				anchor.y = 1; anchor.x = 0.5f;
				break;
			case AdmobAd.AdLayout.Bottom_Left:
				anchor.y = 0; anchor.x = 0;
				break;
			case AdmobAd.AdLayout.Bottom_Right:
				anchor.y = 0; anchor.x = 1;
				break;
			case AdmobAd.AdLayout.Top_Left:
				anchor.y = 1; anchor.x = 0;
				break;
			case AdmobAd.AdLayout.Top_Right:
				anchor.y = 1; anchor.x = 1;
				break;
			case AdmobAd.AdLayout.Middle_Centered:
				anchor.y = 0.5f; anchor.x = 0.5f;
				break;
			case AdmobAd.AdLayout.Middle_Left:
				anchor.y = 0.5f; anchor.x = 0;
				break;
			case AdmobAd.AdLayout.Middle_Right:
				anchor.y = 0.5f; anchor.x = 1;
				break;
		}

		return anchor;
	}
}
