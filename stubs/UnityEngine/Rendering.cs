// Stand-in for Unity's camera, screen, sprites and 2-D colliders (UnityEngine). Nothing is drawn:
// a sprite is a blank placeholder with a size in world units. Written from the game's calls.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width = 480, height = 800;
	}

	// One orthographic camera maps the screen to world units.
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera[] allCameras { get { return Behaviour.all.FindAll(b => b is Camera && b.isActiveAndEnabled).ConvertAll(b => b as Camera).ToArray(); } }
		public static int allCamerasCount { get { return allCameras.Length; } }
		public static Camera main { get { Camera[] cams = allCameras; return cams.Length > 0 ? cams[0] : null; } }

		float Unit { get { return orthographicSize * 2 / Screen.height; } }

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			return new Vector3(transform.position.x + (p.x - Screen.width / 2f) * Unit, transform.position.y + (p.y - Screen.height / 2f) * Unit, p.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			return new Vector3((p.x - transform.position.x) / Unit + Screen.width / 2f, (p.y - transform.position.y) / Unit + Screen.height / 2f, p.z);
		}
	}

	public class Sprite : Object
	{
		public Vector2 size;

		public Sprite(string name, float width, float height) { this.name = name; size = new Vector2(width, height); }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1);

		// The sprite's size times the lossy scale, around the position.
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return new Bounds(transform.position, sprite == null ? Vector3.zero : new Vector3(sprite.size.x * s.x, sprite.size.y * s.y, 0));
			}
		}
	}

	// Sized to the sprite of its object, as Unity sizes a new box collider.
	public class Collider2D : Behaviour
	{
		public Bounds bounds { get { return GetComponent<SpriteRenderer>().bounds; } }

		public bool OverlapPoint(Vector2 point) { return bounds.Contains(point); }
	}

	public class BoxCollider2D : Collider2D { }

	public static class Physics2D
	{
		public static Collider2D[] OverlapPointAll(Vector2 point)
		{
			List<Collider2D> hits = new List<Collider2D>();
			foreach (Behaviour b in Behaviour.all)
				if (b is Collider2D && b.isActiveAndEnabled && (b as Collider2D).OverlapPoint(point)) hits.Add(b as Collider2D);
			return hits.ToArray();
		}

		public static Collider2D OverlapPoint(Vector2 point)
		{
			Collider2D[] hits = OverlapPointAll(point);
			return hits.Length > 0 ? hits[0] : null;
		}
	}
}
