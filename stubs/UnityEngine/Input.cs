// Stand-in for the Unity engine's input and physics as a tap reaches the game: the mouse button
// and position (Input), the orthographic camera's screen-to-world rays, and Physics.Raycast
// against the box colliders of the scene. The host taps with Input.Tap: the button goes down on
// the next frame and up on the frame after.
using System.Linq;

namespace UnityEngine
{
	public static class Input
	{
		static int downFrame = -1, upFrame = -1;
		public static Vector3 mousePosition { get; private set; }

		/// <summary>The host's tap at a screen point (pixels from the bottom left).</summary>
		public static void Tap(Vector3 screenPoint)
		{
			mousePosition = screenPoint;
			downFrame = Time.frameCount + 1;
			upFrame = downFrame + 1;
		}
		internal static void Reset() { downFrame = upFrame = -1; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && Time.frameCount == downFrame; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && Time.frameCount == upFrame; }
		public static bool GetMouseButton(int button) { return button == 0 && Time.frameCount >= downFrame && Time.frameCount < upFrame; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	/// <summary>An orthographic camera: it sees orthographicSize world units up and down from its
	/// position, the screen's width in proportion, looking along +z.</summary>
	public partial class Camera : Behaviour
	{
		public float orthographicSize = Screen.height / 2f;
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }
		float unitsPerPixel { get { return 2f * orthographicSize / pixelHeight; } }

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Ray(new Vector3(c.x + (p.x - pixelWidth / 2f) * unitsPerPixel, c.y + (p.y - pixelHeight / 2f) * unitsPerPixel, c.z), Vector3.forward);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / unitsPerPixel + pixelWidth / 2f, (w.y - c.y) / unitsPerPixel + pixelHeight / 2f, w.z - c.z);
		}
	}

	public static class Physics
	{
		/// <summary>The nearest enabled box collider of an active object in the layer mask that the ray,
		/// going along +z, passes through.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (go.destroyed || !go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
				foreach (Collider c in go.GetComponents<Collider>())
				{
					if (!c.enabled) continue;
					Bounds b = c.bounds;
					Vector3 d = ray.origin - b.center;
					float distance = b.center.z - b.size.z / 2f - ray.origin.z;
					if (Mathf.Abs(d.x) > Mathf.Abs(b.size.x) / 2f || Mathf.Abs(d.y) > Mathf.Abs(b.size.y) / 2f) continue;
					if (b.center.z + Mathf.Abs(b.size.z) / 2f < ray.origin.z) continue;
					if (distance < 0f) distance = 0f;
					if (distance > maxDistance || distance >= best) continue;
					best = distance;
					hit = new RaycastHit { collider = c, distance = distance, point = ray.GetPoint(distance) };
				}
			}
			return hit.collider != null;
		}
	}
}
