using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class InitializerTests
{
	[Fact]
	public void StartSceneKeepsOneMainParentWhoseFieldsPointIntoIt()
	{
		Engine.Reset();
		var asset = new GameObject("MainParentAsset");
		asset.AddComponent<DonotDestroy>();
		var child = new GameObject("Child");
		child.transform.parent = asset.transform;
		var holder = asset.AddComponent<LevelComplete>();
		holder.stars[0] = child;
		Engine.scenes.Add(("StartScene", () => new GameObject("Start").AddComponent<Initializer>().mainParent = asset));
		Engine.scenes.Add(("Level1", () => new GameObject("Level")));

		foreach (int scene in new[] { 0, 1, 0 })
		{
			Application.LoadLevel(scene);
			for (int i = 0; i < 3; i++)
				Engine.Frame();
		}

		GameObject mainParent = Assert.Single(Engine.Active, g => g.name == "MainParent");
		Assert.Same(mainParent.transform.GetChild(0).gameObject, mainParent.GetComponent<LevelComplete>().stars[0]);
	}
}
