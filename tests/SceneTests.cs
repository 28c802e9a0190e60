/*
 * Checks components of level 1's scene and of objects built in the test: mesh combining, item
 * equipping, trigger and collision handlers, rider and ragdoll targets, rotation speeds and image
 * effects. Each test starts after the constructor has loaded the level and waited a tenth of a
 * second. Results are read through GameObject.Find, component fields and the images the engine
 * records.
 */
using System.Linq;
using RootMotion.FinalIK;
using UnityEngine;
using Xunit;
using N = System.Numerics;

/// <summary>The components of a level scene, after it is loaded and has run a few frames.</summary>
public class SceneTests : GameTest
{
	public SceneTests()
	{
		Application.LoadLevel(1);
		Run("wait 0.1");
	}

	/// <summary>
	/// One triangle with corners at the origin, 1 along x and 1 along z.
	/// </summary>
	static Mesh Triangle() => new Mesh { vertices = new[] { Vector3.zero, new Vector3(1, 0, 0), new Vector3(0, 0, 1) }, triangles = new[] { 0, 1, 2 } };

	[Fact]
	public void CombineChildrenMergesMeshesByMaterialInTheParentsSpace()
	{
		Transform track = GameObject.Find("Track").transform;
		Mesh[] combined = track.GetComponentsInChildren<MeshFilter>().Where(f => f.name == "Combined mesh").Select(f => f.sharedMesh).OrderBy(m => m.vertices.Length).ToArray();
		// The Track gets two combined meshes, one of 3 vertices and one of 6, whose second
		// triangle sits 2 units along x and whose indices continue at 3.
		Assert.Equal(new[] { 3, 6 }, combined.Select(m => m.vertices.Length));
		Assert.Equal(new[] { new Vector3(0, 0, 0), new Vector3(1, 0, 0), new Vector3(0, 0, 1), new Vector3(2, 0, 0), new Vector3(3, 0, 0), new Vector3(2, 0, 1) }, combined[1].vertices);
		Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, combined[1].triangles);
		Assert.All(Enumerable.Range(0, 3), i => Assert.False(track.GetChild(i).GetComponent<Renderer>().enabled));

		// Two pieces share a material and are enabled, and the third has its own material and is
		// disabled, so only the first two merge into 6 vertices on the parent.
		var parent = new GameObject("Single");
		var material = new Material(new Shader());
		for (int i = 0; i < 3; i++)
		{
			var piece = new GameObject("Piece");
			piece.transform.parent = parent.transform;
			piece.AddComponent<MeshFilter>().sharedMesh = Triangle();
			piece.AddComponent<MeshRenderer>().material = i < 2 ? material : new Material(new Shader());
			piece.GetComponent<Renderer>().enabled = i < 2;
		}
		parent.AddComponent<CombineChildren>();
		Run("wait 0.1");
		Assert.Equal((3, 6), (parent.transform.childCount, parent.GetComponent<MeshFilter>().sharedMesh.vertices.Length));
		Assert.Equal((true, material), (parent.GetComponent<Renderer>().enabled, parent.GetComponent<Renderer>().material));
		// The pieces stay on as children, and the disabled one stays off.
		Assert.False(parent.transform.GetChild(2).GetComponent<Renderer>().enabled);
	}

	[Fact]
	public void EquipItemsEquipsKnownIdsAndRemovesItself()
	{
		GameObject items = GameObject.Find("Items");
		InvEquipment equipment = items.GetComponent<InvEquipment>();
		// Ids 1 and 2 are equipped with level and quality in range, id 99 only logs a warning, and
		// the EquipItems component is gone afterwards.
		Assert.Equal(new[] { 1, 2 }, equipment.equipped.Select(i => i.id));
		Assert.All(equipment.equipped, i => Assert.InRange(i.itemLevel, i.baseItem.minItemLevel, i.baseItem.maxItemLevel));
		Assert.All(equipment.equipped, i => Assert.InRange((int)i.quality, 0, 11));
		Assert.Contains("Warning: Can't resolve the item ID of 99", Log);
		Assert.Null(items.GetComponent<EquipItems>());
	}

	[Fact]
	public void FinishLineCountsOnlyTheBike()
	{
		Run("send Finish OnTriggerEnter Ramp");
		// A contact from Ramp logs nothing, while one from Bike logs Enter.
		Assert.DoesNotContain("Enter", Log);
		Run("send Finish OnTriggerEnter Bike");
		Assert.Contains("Enter", Log);
	}

	[Fact]
	public void TheRampPlaysOnItsFirstContactOnly()
	{
		foreach (string first in new[] { "OnTriggerEnter", "OnCollisionEnter" })
		{
			// The level is reloaded for each kind of first contact, and isPlaying is cleared so
			// that the later contacts would show if they replayed the animation.
			Application.LoadLevel(1);
			Run("wait 0.1");
			Animation ramp = GameObject.Find("RampDown").GetComponent<Animation>();
			Run("send Ramp " + first + " Bike");
			Assert.True(ramp.isPlaying);
			ramp.isPlaying = false;
			Run("send Ramp OnTriggerEnter Bike", "send Ramp OnCollisionEnter Bike");
			Assert.False(ramp.isPlaying);
		}
	}

	[Fact]
	public void TheRiderAndRagdollFollowTheirTargets()
	{
		FullBipedIkTest rider = GameObject.Find("Rider").GetComponent<FullBipedIkTest>();
		IKSolverFullBodyBiped solver = rider.ik.solver;
		Assert.Equal(new[] { rider.rightHandPos, rider.leftHandPos, rider.rightFootPos, rider.leftFootPos }.Select(t => t.position),
			new[] { solver.rightHandEffector, solver.leftHandEffector, solver.rightFootEffector, solver.leftFootEffector }.Select(e => e.position));

		RagdollTest ragdoll = GameObject.Find("Ragdoll").GetComponent<RagdollTest>();
		Assert.Equal(new[] { ragdoll.hipsPos, ragdoll.rightHandPos, ragdoll.rightFootPos, ragdoll.leftHandPos, ragdoll.leftFootPos }.Select(t => t.position),
			new[] { ragdoll.hips, ragdoll.rightHand, ragdoll.rightFoot, ragdoll.leftHand, ragdoll.leftFoot }.Select(t => t.position));
	}

	/// <summary>
	/// q and -q give the same rotation, so a dot product near 1 or -1 between unit quaternions
	/// means equal turns.
	/// </summary>
	static void AssertTurned(Quaternion expected, Quaternion actual)
	{
		Assert.True(N.Quaternion.Dot(expected, actual) is > 0.99999f or < -0.99999f, expected + " but " + actual);
	}

	[Fact]
	public void TheSwarmTurnsSpeedDegreesASecondAndTheTyreSpeedAFrame()
	{
		Transform swarm = GameObject.Find("Swarm").transform, tyre = GameObject.Find("Bike").transform.GetChild(0);
		tyre.parent.localRotation = Quaternion.Euler(0, 90, 0);
		Quaternion swarmBefore = swarm.localRotation, tyreBefore = tyre.localRotation;
		Run("wait 1");
		AssertTurned(swarmBefore * Quaternion.Euler(0, swarm.GetComponent<SwarmCenter>().speed, 0), swarm.localRotation);
		// The swarm turns speed degrees over one second, and the tyre turns speed degrees about z
		// each frame, 60 frames in that second.
		AssertTurned(tyreBefore * Quaternion.Euler(0, 0, 60 * tyre.GetComponent<TyreRotator>().speed), tyre.localRotation);
	}

	[Fact]
	public void ImageEffectsBlitThroughTheirMaterial()
	{
		GameObject camera = GameObject.Find("Camera");
		// Engine.images is keyed by effect and holds the texture it blitted, with its source and
		// material.
		RenderTexture sepia = Engine.images[camera.GetComponent<SepiaToneEffect>()];
		Assert.Equal((true, "SepiaToneEffect"), (sepia.source != null, sepia.material.shader.name));
		TwirlEffect twirl = camera.GetComponent<TwirlEffect>();
		VortexEffect vortex = camera.GetComponent<VortexEffect>();
		foreach ((ImageEffectBase effect, float angle, Vector2 center, Vector2 radius) in new[] { (twirl, twirl.angle, twirl.center, twirl.radius), ((ImageEffectBase)vortex, vortex.angle, vortex.center, vortex.radius) })
		{
			RenderTexture image = Engine.images[effect];
			Assert.Equal((true, effect.shader), (image.source != null, image.material.shader));
			// The material carries the effect's angle, center and radius under those names.
			Assert.Equal(new object[] { angle, center, radius }, new[] { image.material.values["angle"], image.material.values["center"], image.material.values["radius"] });
		}
	}
}
