// Stand-in for the Unity engine's Shader and Mesh, as the game's effects call them: a shader is
// known by its name, a mesh keeps its vertices and texture coordinates, a MeshFilter holds a mesh.
namespace UnityEngine
{
	public class Shader : Object
	{
		public Shader(string name) { this.name = name; }
	}

	public class Mesh : Object
	{
		public Vector2[] uv = new Vector2[0];
		public Vector3[] vertices = new Vector3[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}
}
