// A small working replacement for the parts of Unity's standard assets that the scripts use:
// the image effect base, the distortion helper and the mesh combiner.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	public Shader shader;
	Material made;

	/// <summary>Made from shader once, then kept.</summary>
	protected Material material => made ?? (made = new Material(shader));
}

public static class ImageEffects
{
	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		material.SetFloat("angle", angle);
		material.SetVector("center", center);
		material.SetVector("radius", radius);
		Graphics.Blit(source, destination, material);
	}
}

public class MeshCombineUtility
{
	public struct MeshInstance
	{
		public Mesh mesh;
		public int subMeshIndex;
		public Matrix4x4 transform;
	}

	/// <summary>One new mesh with every instance's vertices moved by its matrix; strips are not made.</summary>
	public static Mesh Combine(MeshInstance[] combines, bool generateStrips)
	{
		var vertices = new List<Vector3>();
		var triangles = new List<int>();
		foreach (MeshInstance instance in combines)
		{
			int offset = vertices.Count;
			vertices.AddRange(instance.mesh.vertices.Select(instance.transform.MultiplyPoint));
			triangles.AddRange(instance.mesh.GetTriangles(instance.subMeshIndex).Select(i => i + offset));
		}
		return new Mesh { vertices = vertices.ToArray(), triangles = triangles.ToArray() };
	}
}
