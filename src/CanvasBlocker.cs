/*
 * Broadcasts, through static events, when a blocking overlay turns on or off and when it is
 * clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class CanvasBlocker : MonoBehaviour {
	
	public delegate void Callback(bool locked);
	public static event Callback OnCanvasLocked;

	public delegate void ActionCallback();
	public static event ActionCallback OnClick;

	/// <summary>
	/// Enable raises the event with true, disable with false.
	/// </summary>
	void OnEnable(){
		if(OnCanvasLocked != null)
			OnCanvasLocked(true);
	}
	
	void OnDisable(){
		if(OnCanvasLocked != null)
			OnCanvasLocked(false);
	}

	/// <summary>
	/// Meant for an event trigger; the event data is ignored, and nothing happens when there is no
	/// subscriber.
	/// </summary>
	public void Action(BaseEventData e){
		if(OnClick != null)
			OnClick();
	}
}
