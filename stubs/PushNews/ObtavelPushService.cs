// Stand-in for the push-news service's client: no server and no phone notifications. It keeps and
// prints the reminder, shows the news panel that the scene gives it, and opens the news item's link.
using UnityEngine;

public class ObtavelPushService : MonoBehaviour
{
	public static ObtavelPushService Instance;

	public float PushNewsScale = 1;
	public GameObject newsPanel;
	public string newsLink;
	public string reminder;

	void Awake() { Instance = this; }

	public void PSInit(string icon, string text, string uid)
	{
		reminder = text;
		Debug.Log("PushNews: reminder \"" + text + "\" icon " + icon + " uid " + uid);
	}

	public void PSShowNews(bool show) { newsPanel.SetActive(show); }

	public void PSRunAction() { Application.OpenURL(newsLink); }
}
