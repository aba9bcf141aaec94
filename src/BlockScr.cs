/*
 * A block that moves up the screen each frame at the playground speed. While Active it fades
 * itself and its glow as it nears the table line. Once it climbs past that line by half its height
 * it becomes inactive, plays the passed effect on the hole for its line and reports the pass to
 * PlaygroundController. It shows its tutorial child while Tutorial is set and records whether the
 * current press began on its own collider.
 */
using UnityEngine;

public class BlockScr : MonoBehaviour {

	private SpriteRenderer Rend;
	private int line;
	public SpriteRenderer MyLight;
	private float UpperLine;
	public bool Active;
	public bool Tutorial;
	public GameObject TutorialChild;

	public SpriteRenderer GlowRend;

	private float start;
	private float finish;

	private float x1;
	private float x2;

	private float DistAll;
	private float Dx;

	private bool clicked;
	private BoxCollider2D col;

	
	void Awake () {
		col = GetComponent<BoxCollider2D> ();
		Rend = GetComponent <SpriteRenderer> ();
	}

	public void SetLine(int _line)
	{
		line = _line;
	}

	public void RandomizeFX()
	{
	}

	public int GetLine()
	{
		return line;
	}

	// Update is called once per frame
	void Update () 
	{
		Vector3 pos = transform.position;
		pos.y += Time.deltaTime * PlaygroundController.Instance.Movespeed;
		transform.position = pos;

		float point = PlaygroundController.Instance.TableLine;
		float maxDist = point - (PNGetScreen.bottom - Rend.bounds.size.y);  
		float dist = point - transform.position.y;

		float bottom = PNGetScreen.bottom;
		float top = PlaygroundController.Instance.TableLine;
		 
		float allPath = top - bottom;
		float BottomAlphaBord = bottom + allPath * 0.25f;
		float TopAlphaBord =  top - allPath * 0.35f;
		if (Active) {
			if (maxDist < dist) {
				maxDist = dist;
				print ("set Max");
			}
			float Alpha = dist / (maxDist-dist);

			if(pos.y <= BottomAlphaBord)
			{
				Alpha = 1f;
			}


			if(pos.y > BottomAlphaBord && pos.y < TopAlphaBord)
			{
				Alpha = 1f;
			}

			// Above TopAlphaBord, alpha falls linearly to 0 at the table line: with bottom -5 and
			// top 5 the border is 1.5, so y 3.25 gives 1 - 1.75/3.5 = 0.5.
			if(pos.y >= TopAlphaBord)
			{
				float allTopPath = top - TopAlphaBord;
				float Yh = pos.y - TopAlphaBord;
				Alpha = 1-(Yh/allTopPath);
			}

			Color col = Rend.color;
			Color colLight = GlowRend.color;
			col.a = Alpha;
			colLight.a = Alpha;
			Rend.color = col;
			GlowRend.color = colLight;
		}

		// Active is both tested and cleared here, so the pass is reported once; line must be a
		// valid index into Holes.
		if (transform.position.y > PlaygroundController.Instance.TableLine + Rend.bounds.size.y * 0.5f && Active) {
			Active = false;
			Tutorial = false;
			PlaygroundController.Instance.Holes[line].PlayPassed();
			PlaygroundController.Instance.PassedBy();
		}


		if (Tutorial) {
			if(!TutorialChild.activeInHierarchy)
				TutorialChild.SetActive(true);
		} else {
			if(TutorialChild.activeInHierarchy)
				TutorialChild.SetActive(false);
		}
	}

	void OnMouseDown()
	{
		Vector2 TouchPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		// OverlapPoint returns a single collider, so the press counts only if that collider is
		// this block's.
		if(col == Physics2D.OverlapPoint(TouchPos)) 
		{
			clicked = true;
		}
		else
		{
			clicked = false;
		}
	}
	void OnMouseUp()
	{
		clicked = false;
	}
	public bool GetClicked()
	{
		return clicked;
	}
}
