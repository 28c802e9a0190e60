/*
 * Plays levels through the menu and checks loading, pausing, scoring on completion, replay, the
 * return to the menu and respawning. Results are read from the UI managers, PlayerPrefs and the
 * loaded level.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	[Fact]
	public void AnUnlockedButtonLoadsItsLevelAndALockedOneNothing()
	{
		PlayLevel(2);
		// On a fresh start only level 1 is unlocked, so clicking Level2 leaves scene 0 loaded.
		Assert.Equal(0, Application.loadedLevel);
		Run("click Level1", "wait 6");
		Assert.Equal((1, "Level 1", "0/" + UI.coinsPerLevel[0]), (Application.loadedLevel, UI.levelDisplay.text, UI.collectedCoins.text));
		Assert.Equal((true, true, true), (UI.inGamePlayPanel.gameObject.activeSelf, UI.instructionPanel.gameObject.activeSelf, SoundManger.instance.engineSound.isPlaying));
	}

	[Fact]
	public void PauseSlowsTimeUntilContinueOrALaterEscape()
	{
		PlayLevel(1);
		Run("click Pause");
		Assert.Equal((true, true), (Time.timeScale < 0.001f, UI.pausePanel.gameObject.activeSelf));
		Run("click Continue");
		Assert.Equal((1f, false, true), (Time.timeScale, UI.pausePanel.gameObject.activeSelf, UI.inGamePlayPanel.gameObject.activeSelf));
		// After Continue, two Escapes sent at once leave the game paused, and one sent 1.1 seconds
		// later resumes it, so a quick second Escape does not undo the first.
		Run("key Escape", "key Escape");
		Assert.Equal((true, true), (Time.timeScale < 0.001f, UI.pausePanel.gameObject.activeSelf));
		Run("wait 1.1", "key Escape");
		Assert.Equal((1f, false), (Time.timeScale, UI.pausePanel.gameObject.activeSelf));
		// Continue resumes a pause made by Escape, and the next Escape pauses again.
		Run("key Escape", "wait 1.1", "click Continue", "key Escape");
		Assert.Equal((true, true), (Time.timeScale < 0.001f, UI.pausePanel.gameObject.activeSelf));
	}

	/// <summary>
	/// A star counts as earned when its first child is active.
	/// </summary>
	static bool[] Stars => LevelComplete.instance.stars.Select(s => s.transform.GetChild(0).gameObject.activeSelf).ToArray();

	[Fact]
	public void CompletingCountsTheScoreUpToStrictStarThresholds()
	{
		PlayLevel(1);
		// 1000 over the level's minimum earns two stars but not the third, and half a second in,
		// the shown score is still counting up, strictly between 0 and the final score.
		int score = UI.minScore[0] + 1000;
		Run("score " + score, "send UI OnGameComplete", "wait 0.5");
		Assert.InRange(int.Parse(LevelComplete.instance.score.text), 1, score - 1);
		Run("wait 2");
		Assert.Equal(score.ToString(), LevelComplete.instance.score.text);
		Assert.Equal(new[] { true, true, false }, Stars);
		Assert.True(SoundManger.instance.starsSound.isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("LevelCompleted"));
		Assert.True(UI.NextlevelButton.activeSelf);
	}

	[Fact]
	public void Level30HidesNextAndAScoreOf0GivesNoStar()
	{
		// Progress is saved before Start reboots, so the new boot unlocks level 30.
		PlayerPrefs.SetInt("LevelCompleted", 29);
		PlayerPrefs.SetInt("Level_30", 2);
		Start();
		PlayLevel(30);
		Complete(0);
		Assert.Equal(new[] { false, false, false }, Stars);
		Assert.False(UI.NextlevelButton.activeSelf);
	}

	[Fact]
	public void NextLoadsTheFollowingLevelWithoutTheInstructions()
	{
		PlayLevel(1);
		Run("click HelpBack");
		Complete(0);
		Run("click Next", "wait 6");
		Assert.Equal((2, "Level 2", false), (Application.loadedLevel, UI.levelDisplay.text, UI.instructionPanel.gameObject.activeSelf));
	}

	[Fact]
	public void GameOverReplayMenuAndReset()
	{
		PlayLevel(1);
		Run("send UI OnGameOver");
		Assert.Equal((true, false), (UI.gameOverPanel.gameObject.activeSelf, UI.inGamePlayPanel.gameObject.activeSelf));
		// Kept to check that Replay loads a new GameManager rather than reusing this one.
		GameManager played = GameManager.instance;
		Run("score 500", "click Replay", "wait 0.5");
		Assert.True(UI.fadepanel.alpha > 0);
		Run("wait 3");
		Assert.Equal((1, 0, 0f, true), (Application.loadedLevel, BikeController.score, UI.fadepanel.alpha, UI.inGamePlayPanel.gameObject.activeSelf));
		Assert.NotSame(played, GameManager.instance);

		// One point above the minimum earns the first star, shown on level 1's button back in the
		// menu, and unlocks level 2.
		Complete(UI.minScore[0] + 1);
		Run("click Menu", "wait 0.5");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Single(Engine.Active, g => g.name == "MainParent");
		Assert.Equal((true, false), (Button(1).stars[0].activeSelf, Button(2).levelLock.activeSelf));

		PlayLevel(2);
		Run("send UI OnGameOver", "click Reset", "wait 0.5");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Single(Engine.Active, g => g.name == "MainParent");
	}

	[Fact]
	public void RespawnPutsANewBikeAtTheCheckpointOrElseReplays()
	{
		PlayLevel(1);
		GameManager played = GameManager.instance;
		Run("send UI OnGameOver", "click Respawn", "wait 4");
		Assert.NotSame(played, GameManager.instance);

		GameObject old = GameManager.instance.oldBike, ragdoll = BikeController.instance.characterRagdoll;
		// With a checkpoint at (5, 0, 0), Respawn destroys the old bike, hides the ragdoll and
		// places a new bike there, with BikePos 3 units above it.
		Run("checkpoint 5 0 0", "send UI OnGameOver", "click Respawn", "wait 0.1");
		GameObject bike = GameManager.instance.oldBike;
		Assert.True(old == null);
		Assert.False(ragdoll.activeSelf);
		Assert.Equal(new Vector3(5, 0, 0), bike.transform.position);
		Assert.Same(bike.transform.GetChild(2), BikePos.instance.bike);
		Assert.Equal(new Vector3(5, 3, 0), BikePos.instance.transform.position);
	}
}
