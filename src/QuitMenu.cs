/*
 * Escape toggles a quit confirmation that slides in from above while a dark backdrop fades in. OK
 * quits the application and Cancel slides the panel out again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public partial class QuitMenu : MonoBehaviour {

	private bool isMoving = false;
	private bool menuShown = false;

	public UnityEngine.UI.GraphicRaycaster PanelRaycaster;
	public GameObject BackObject;

	public RectTransform QuitMenuPanel;
	public UnityEngine.UI.Image BackPanel;

	private Vector2 MenuShift = new Vector2(0, 1000f);
	private float TargetAlpha = 0.8f;
	private float AnimationDuration = 0.25f;

	private DG.Tweening.Sequence seq;

	public void ProcessKey(KeyCode key){
		if(key == KeyCode.Escape){
			ShowMenu();
		}
	}

	void Awake(){
	}

	void Start(){
		BackObject.SetActive(false);
		PanelRaycaster.enabled = false;

		BackPanel.color = new Color(0, 0, 0, 0);
		QuitMenuPanel.localPosition = MenuShift;
		isMoving = menuShown = false;
	}
	
	void OnEnable(){
		KeyListener.OnKeyPressed += ProcessKey;
	}
	
	void OnDisable(){
		KeyListener.OnKeyPressed -= ProcessKey;
	}
	
	public void OkPressed(){
		Application.Quit();
	}
	
	public void CancelPressed(){
		ShowMenu();
	}

	/// <summary>
	/// Slides the quit panel in or out and fades the backdrop with it; ignored while a move runs.
	/// </summary>
	public void ShowMenu(){
		if(isMoving){
			return;
		}

		isMoving = true;
		menuShown = !menuShown;

		// The backdrop is turned on before sliding in but off only in CBEnd after sliding out, so
		// it stays visible through the fade.
		if(menuShown){
			BackObject.SetActive(true);
		}
		// The raycaster follows the new state at once, so the panel's buttons cannot be pressed
		// while it is hidden or leaving.
		PanelRaycaster.enabled = menuShown;

		seq = DOTween.Sequence();
		seq.Append(QuitMenuPanel.DOLocalMove(menuShown ? Vector2.zero : MenuShift, AnimationDuration));
		seq.Join(BackPanel.DOFade(menuShown ? TargetAlpha : 0, AnimationDuration));
		seq.OnComplete(CBEnd);
	}

	/// <summary>
	/// Clearing isMoving here lets ShowMenu accept the next toggle.
	/// </summary>
	private void CBEnd(){
		isMoving = false;

		if(!menuShown){
			BackObject.SetActive(false);
		}
	}
}
