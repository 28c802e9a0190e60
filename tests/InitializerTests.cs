/*
 * Goes to level 1 and back to scene 0, then checks that a single MainParent remains and that its
 * UIManager's home panel lies inside that same hierarchy.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class InitializerTests : GameTest
{
	[Fact]
	public void StartSceneKeepsOneMainParentWhoseFieldsPointIntoIt()
	{
		Application.LoadLevel(1);
		Run("wait 0.1");
		Application.LoadLevel(0);
		Run("wait 0.1");

		GameObject mainParent = Assert.Single(Engine.Active, g => g.name == "MainParent");
		UIManager ui = mainParent.GetComponentsInChildren<UIManager>().Single();
		Assert.Contains(ui.homePanel.transform, mainParent.GetComponentsInChildren<Transform>());
	}
}
