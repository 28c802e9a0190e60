// Stand-in for Unity's engine, not Unity itself: meshes, renderers, materials, physics contacts,
// animation, sound and attributes. Nothing is drawn, simulated or heard; each keeps only its state.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>One submesh only.</summary>
	public class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public int[] triangles = new int[0];
		public int subMeshCount => 1;
		public int[] GetTriangles(int submesh) => triangles;
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;
		public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] sharedMaterials = new Material[0];
		public Material material { get => sharedMaterials.FirstOrDefault(); set => sharedMaterials = new[] { value }; }
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Shader : Object
	{
	}

	public class Material : Object
	{
		public readonly Shader shader;
		public readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public Material(Shader shader)
		{
			this.shader = shader;
			name = shader?.name;
		}

		public void SetFloat(string name, float value) => values[name] = value;
		public void SetVector(string name, Vector2 value) => values[name] = value;
	}

	/// <summary>Holds no pixels: Blit records what was drawn into it.</summary>
	public class RenderTexture : Object
	{
		public RenderTexture source;
		public Material material;
	}

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material mat)
		{
			dest.source = source;
			dest.material = mat;
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
		public Collider collider;
	}

	public class Animation : Behaviour
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying;
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class ExecuteInEditMode : Attribute
	{
	}
}
