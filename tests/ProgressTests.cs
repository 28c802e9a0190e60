/*
 * Checks the progress saved in PlayerPrefs: a JSON record per level under the Lvl keys, the
 * LevelCompleted count and the Level_N values, and that a later boot shows what was saved.
 */
using System.Linq;
using LitJson;
using UnityEngine;
using Xunit;

public class ProgressTests : GameTest
{
	/// <summary>
	/// Parses the level's saved JSON record with LitJson.
	/// </summary>
	static DataStore Record(int n) => JsonMapper.ToObject<DataStore>(PlayerPrefs.GetString("Lvl" + n));

	[Fact]
	public void FirstStartWritesThirtyRecordsWithOnlyLevel1Unlocked()
	{
		Assert.All(Enumerable.Range(1, 30), n => Assert.Equal((n, n > 1, false, 0), (Record(n).levelNo, Record(n).isLevelLocked, Record(n).isLevelCompleted, Record(n).star)));
		Assert.Equal(new[] { 1 }, Enumerable.Range(1, 30).Where(n => !Button(n).levelLock.activeSelf));
	}

	[Fact]
	public void CompletingLevel1WithTwoStarsIsSavedAndShownOnTheNextStart()
	{
		PlayLevel(1);
		Complete(UI.minScore[0] + 1000);

		Assert.Equal(1, PlayerPrefs.GetInt("LevelCompleted"));
		Assert.Equal((true, 2), (Record(1).isLevelCompleted, Record(1).star));
		Assert.False(Record(2).isLevelLocked);
		Assert.Equal(2, PlayerPrefs.GetInt("Level_2"));
		// Reboots so that the buttons are built from the saved records.
		Start();
		Assert.Equal(new[] { true, true, false }, Button(1).stars.Select(s => s.activeSelf));
		Assert.False(Button(2).levelLock.activeSelf);
	}

	[Fact]
	public void ReplayingACompletedLevelSavesMoreStarsButNotFewer()
	{
		PlayLevel(1);
		Complete(UI.minScore[0] + 1000);
		Run("click Replay", "wait 4");
		// One point more than the two-star score earns the third star, and a later score of 0
		// keeps it.
		Complete(UI.minScore[0] + 1001);
		Assert.Equal(3, Record(1).star);
		Complete(0);
		Assert.Equal(3, Record(1).star);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelCompleted"));
	}

	[Fact]
	public void AfterLevel29TheNextStartUnlocksLevel30()
	{
		PlayerPrefs.SetInt("LevelCompleted", 29);
		Program.Boot();
		// One frame: the Initializer makes MainParent and UIManager's Awake runs DataManager.OnStart,
		// before LevelManager's Start sets the locks from the Level_N keys.
		Engine.Frame();
		Assert.False(Button(30).levelLock.activeSelf);
	}
}
