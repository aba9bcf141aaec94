/*
 * Positions a target object against the screen edges reported by PNGetScreen, then adds an offset
 * multiplied by PushNewsScale. OnEnable reapplies the alignment each time the component is
 * enabled.
 */
using UnityEngine;
using DG.Tweening;
public class PNAlignment : MonoBehaviour {

	/// <summary>
	/// Holds whichever instance ran Awake last.
	/// </summary>
	public static PNAlignment Instance;
	
	public GameObject  alObj;
	
	public enum vAlignment
	{
		none,
		top,
		center,
		bottom
	}
	
	public enum hAlignment
	{
		none,
		left,
		center,
		right
	}
	
	public vAlignment vAlign = vAlignment.none;
	public hAlignment hAlign = hAlignment.none;
	
	public float xOffset;
	public float yOffset;
	
	void Awake()
	{
		Instance = this;
	}
	
	public void SetAlignment(GameObject self,vAlignment vAlignm,hAlignment hAlignm,float xOffs,float yOffs)
	{
        float scale = ObtavelPushService.Instance.PushNewsScale;
		// An axis set to none keeps the object's current world coordinate on that axis. For
		// example, hAlign right, an xOffset of -1 and a scale of 0.5 put x at the right edge minus
		// 0.5.
		Vector3 temp = self.transform.position;
		
		if (hAlignm == hAlignment.left) 
		{
			temp.x = PNGetScreen.left;
		}
		else if (hAlignm == hAlignment.right) 
		{	
			temp.x = PNGetScreen.right;
		}
		else if (hAlignm == hAlignment.center) 
		{
			temp.x = (PNGetScreen.right + PNGetScreen.left)*0.5f;   
		}
		
		if (vAlignm == vAlignment.top) 
		{
			temp.y = PNGetScreen.top;	
		}
		else if (vAlignm == vAlignment.bottom) 
		{	
			temp.y = PNGetScreen.bottom;	
		}
		else if (vAlignm == vAlignment.center) 
		{
			temp.y = (PNGetScreen.top + PNGetScreen.bottom)*0.5f;   
		}
		
		self.transform.position = temp + new Vector3(xOffs*scale,yOffs*scale,0);
	}

	/// <summary>
	/// Aligns alObj by this component's own settings.
	/// </summary>
	public void SetAlignment()
	{
		SetAlignment(alObj,vAlign,hAlign,xOffset,yOffset);
	}

	void OnEnable () 
	{
		SetAlignment();
	}
}
