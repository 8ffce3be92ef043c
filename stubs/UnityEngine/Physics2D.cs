// Stand-in for the Unity engine's 2D colliders: a box collider knows its box in the world. The
// stand-in has no 2D physics, so no trigger message is ever sent.
namespace UnityEngine
{
	public class Collider2D : Component
	{
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;
		public Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(new Vector3(size.x, size.y, 0f), transform.lossyScale)); } }
	}
}
