/*
 * Opens the URL set on the component when Action is invoked.
 */
using UnityEngine;

public class OpenURL : MonoBehaviour {

	public string URL = "http://www.developer.example/";

	public void Action(){
		Application.OpenURL(URL);
	}
}
