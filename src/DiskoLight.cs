using UnityEngine;

public class DiskoLight : MonoBehaviour {
	
	public float RotateSpeed;
	// Use this for initialization
	void Start () {
	
	}
	public void OnScreen(bool param)
	{
	}
	// Update is called once per frame
	void Update () {
		
		// Each frame rotates by RotateSpeed degrees per second about z.
		float rot = Time.deltaTime * RotateSpeed;
		
		transform.Rotate (new Vector3(0, 0, rot));
	}
}
