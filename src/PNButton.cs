/*
 * Turns mouse input into button behaviour. Update polls the left mouse button every frame,
 * hit-tests the pointer, and routes presses, drags and releases to the touch handlers, which swap
 * sprites and track focus. A release inside the button that follows a press inside it calls
 * OnButtonPress, which dispatches by type.
 */
using UnityEngine;

public class PNButton : MonoBehaviour {
	
	public enum Button
	{
		News,Action,Back,Forward,Exit
	}
	
	protected bool focus = false;
	
	public Button type;
	
	/// <summary>
	/// Indices 0 and 1 are the up and down sprites. Radio buttons also use 2 and 3 for up and down
	/// while is_enabled is false.
	/// </summary>
	public Sprite[] sprites;
	
	public bool radio;
	public bool is_enabled = true;
	
	private SpriteRenderer button_renderer;
	private Collider2D button_collider;
	
	public bool IsFocused()
	{
		return focus;
	}
	
	void Awake()
	{
		button_renderer = gameObject.GetComponent<SpriteRenderer>();
		button_collider = gameObject.GetComponent<Collider2D>();
	}
	
	// Use this for initialization
	void Start () 
	{
		Init();
	}
	
	public void Init()
	{
		ButtonUp();
	}
	
	public void NewsBtn()
	{
		ObtavelPushService.Instance.PSShowNews(true);
	}
	public void ActionBtn()
	{
		ObtavelPushService.Instance.PSRunAction();
	}
	public void BackBtn()
	{}
	public void ForwardBtn()
	{}
	public void ExitBtn()
	{
		ObtavelPushService.Instance.PSShowNews(false);
	}
	
	public void OnButtonPress()
	{
		switch (type) 
		{
		case Button.News:
			NewsBtn();
			break;
		case Button.Action:
			ActionBtn();
			break;
		case Button.Back:
			BackBtn();
			break;
		case Button.Forward:
			ForwardBtn();
			break;
		case Button.Exit:
			ExitBtn();
			break;
		default:
			break;
		}
	}
	
	public void ButtonDown()
	{
		if (radio) 
		{
			button_renderer.sprite = is_enabled?sprites[1]:sprites[3];
		} 
		else 
		{
			button_renderer.sprite = sprites[1];
		}
	}
	public void ButtonUp()
	{
		if (radio) 
		{
			button_renderer.sprite = is_enabled?sprites[0]:sprites[2];
		} 
		else 
		{
			button_renderer.sprite = sprites[0];
		}
	}
	
	public virtual bool OnTouchDown(Vector2 point)
	{
        if (button_collider.OverlapPoint(point))
        {
            focus = true;
            ButtonDown();
            return true;
        }
		return false;
	}
	
	public virtual bool OnTouchUp(Vector2 point)
	{	
		if (focus) 
		{
			focus = false;
			ButtonUp();
			
			// Focus is cleared before this check, so the press fires only when a press that set
			// focus is released over the collider.
			if (button_collider.OverlapPoint(point)) 
			{
				OnButtonPress();
			}
		}
		return true;
	}
	
	public virtual bool OnTouchMove(Vector2 point)
	{	
		if (focus) 
		{
			if (button_collider.OverlapPoint(point)) 
			{
				ButtonDown();
			} 
			else 
			{
				ButtonUp();
			}
		}
		return true;
	}
	
	public virtual bool OnTouchExit(Vector2 point)
	{
		focus = false;
		ButtonUp();
		return true;
	}

	/// <summary>
	/// Tests the point against a box the size of the collider's bounds, centred on the transform
	/// position. The edges are strict, so a point exactly on an edge counts as outside.
	/// </summary>
	bool CheckPos(Vector3 pos)
	{
		bool val = false;
		if(pos.x>gameObject.transform.position.x-gameObject.GetComponent<Collider2D>().bounds.size.x/2 && pos.x <gameObject.transform.position.x+gameObject.GetComponent<Collider2D>().bounds.size.x/2)
			if(pos.y>gameObject.transform.position.y-gameObject.GetComponent<Collider2D>().bounds.size.y/2 && pos.y <gameObject.transform.position.y+gameObject.GetComponent<Collider2D>().bounds.size.y/2)
		{
			val = true;
		}
		return val;
	}

	public void Update()
	{
		Vector3 mPos = PNGetScreen.ScreenToWorldPoint(Input.mousePosition);
		if(Input.GetMouseButtonDown(0))
		{
			if(CheckPos(mPos))
			{
				OnTouchDown(new Vector2(mPos.x,mPos.y));
			}
			else
			{
				// Any frame with the pointer outside the box calls OnTouchExit, which drops focus.
				// Dragging off and back on before release therefore does not fire the press.
				OnTouchExit(new Vector2(mPos.x,mPos.y));
			}
		}
		else if(Input.GetMouseButtonUp(0))
		{
			if(CheckPos(mPos))
			{
				OnTouchUp(new Vector2(mPos.x,mPos.y));
			}
			else
			{
				OnTouchExit(new Vector2(mPos.x,mPos.y));
			}
		}
		else if(Input.GetMouseButton(0))
		{
			if(CheckPos(mPos))
			{
				OnTouchMove(new Vector2(mPos.x,mPos.y));
			}
			else
			{
				OnTouchExit(new Vector2(mPos.x,mPos.y));
			}
		}
	}
}
