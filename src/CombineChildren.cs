using UnityEngine;
using System.Collections;

[AddComponentMenu("Mesh/Combine Children")]
public class CombineChildren : MonoBehaviour {
	// This script combines child meshes into a single mesh upon Start().
	// It is useful because sometimes Unity renders a lot faster if it has to render one big mesh instead of many small ones.
	// That depends a bit on the available CPU power and the rendering pipeline though.
	//
	// Notes:
	//  * This script may take some time to combine the meshes, so maybe call it at level loading.
	// Attach this script as a parent to some game objects. The script will then combine the meshes at startup.
	// Meshes sharing a material are combined into one mesh for that material; the original renderers are disabled.

	public bool generateTriangleStrips = true;

	/// <summary>
	/// Runs once. Every enabled child renderer with a mesh is hidden, and its geometry is regrouped
	/// by shared material.
	/// </summary>
	void  Start () {
		MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
		// Brings each child's world matrix into this object's local space, so the merged meshes
		// sit correctly under this transform.
		Matrix4x4 myTransform = transform.worldToLocalMatrix;
		Hashtable materialToMesh = new Hashtable();
		
		for (int i=0;i<filters.Length;i++)
		{
			MeshFilter filter = filters[i];
			Renderer curRenderer = filters[i].GetComponent<Renderer>();
			MeshCombineUtility.MeshInstance instance = new MeshCombineUtility.MeshInstance();
			instance.mesh = filter.sharedMesh;
			// Disabled renderers and filters without a mesh are skipped and keep rendering as they
			// were.
			if (curRenderer != null && curRenderer.enabled && instance.mesh != null) {
				instance.transform = myTransform * filter.transform.localToWorldMatrix;
				
				Material[] materials = curRenderer.sharedMaterials;
				for (int m=0;m<materials.Length;m++) {
				// Extra material slots fall back to the last submesh. Three materials on a
				// two-submesh mesh map slots 0, 1, 2 to submeshes 0, 1, 1.
				instance.subMeshIndex = System.Math.Min(m, instance.mesh.subMeshCount - 1);
					
				// The lookup returns null for a material not seen yet, which starts a new list.
				ArrayList objects = (ArrayList)materialToMesh[materials[m]];
				if (objects != null) {
					objects.Add(instance);
				}
				else {
					objects = new ArrayList ();
					objects.Add(instance);
					materialToMesh.Add(materials[m], objects);
				}
				}
				
				// Disabled, not destroyed, so the child objects and their colliders remain.
				curRenderer.enabled = false;
			}
		}
		
		foreach (DictionaryEntry de in materialToMesh)
		{
			ArrayList elements = (ArrayList)de.Value;
			MeshCombineUtility.MeshInstance[] instances = (MeshCombineUtility.MeshInstance[])elements.ToArray(typeof(MeshCombineUtility.MeshInstance));
	
			// With a single material, the merged mesh goes on this object, and a MeshFilter and
			// MeshRenderer are added when missing.
			if (materialToMesh.Count == 1) // We have only one material, so just shove it all onto this one object
			{
				if (GetComponent(typeof(MeshFilter)) == null) {
					gameObject.AddComponent(typeof(MeshFilter));
				}
				if (!GetComponent("MeshRenderer")) {
					gameObject.AddComponent("MeshRenderer");
				}
				MeshFilter filter = (MeshFilter)GetComponent(typeof(MeshFilter));
				filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
	
				GetComponent<Renderer>().material = (Material)de.Key;
				GetComponent<Renderer>().enabled = true;
			}
			else // We have different materials, so create a new object for each unique material with combined mesh for that material
			{
			   // Each material gets its own child with an identity local transform, which matches
			   // the space the instance matrices were built in.
			   GameObject go = new GameObject("Combined mesh");
			   go.transform.parent = transform;
			   go.transform.localScale = Vector3.one;
			   go.transform.localRotation = Quaternion.identity;
			   go.transform.localPosition = Vector3.zero;
			   go.AddComponent(typeof(MeshFilter));
			   go.AddComponent("MeshRenderer");
			   go.GetComponent<Renderer>().material = (Material)de.Key;
			   MeshFilter filter = (MeshFilter)go.GetComponent(typeof(MeshFilter));
			   filter.mesh = MeshCombineUtility.Combine(instances, generateTriangleStrips);
			}
		  }
	}
		
}
