/*
 * Converts between screen and world space and reports the screen's edges in world units. It uses
 * the camera named "GUI Camera" if one exists and the main camera otherwise. If several cameras
 * share that name, the last one in Camera.allCameras wins.
 */
using UnityEngine;

public static class PNGetScreen
{
	private static string cameraName = "GUI Camera";

	public static Vector3 ScreenToWorldPoint(Vector3 point)
	{
		Camera cam = Camera.main;
		for(int i=0;i<Camera.allCamerasCount;i++)
		{
			if(Camera.allCameras[i].name == cameraName)
			{
				cam = Camera.allCameras[i];
			}
		}
		return cam.ScreenToWorldPoint(point);
	}

	public static Vector2 WorldToScreenPoint(Vector3 point)
	{
		Camera cam = Camera.main;
		for(int i=0;i<Camera.allCamerasCount;i++)
		{
			if(Camera.allCameras[i].name == cameraName)
			{
				cam = Camera.allCameras[i];
			}
		}
		return cam.WorldToScreenPoint(point);
	}

	public static float left {
		get {
			// Left and bottom come from pixel (0,0), right and top from pixel (Screen.width,
			// Screen.height). Each property call repeats the camera search.
			return ScreenToWorldPoint(new Vector3(0, 0,0)).x;
		}
	}
	
	public static float right {
		get {
			return ScreenToWorldPoint(new Vector3(Screen.width, Screen.height,0)).x;
		}
	}
	
	public static float bottom {
		get {
			return ScreenToWorldPoint(new Vector3(0, 0,0)).y;
		}
	}
	
	public static float top {
		get {
			return ScreenToWorldPoint(new Vector3(Screen.width, Screen.height,0)).y;
		}
	}
	
	public static float width 
	{
		get {
			return right-left;
		}
	}
	public static float height 
	{
		get {
			return top - bottom; 
		}
	}
}
