/*
 * Tests drive the game through Program's text commands and observe it through static state and
 * Console output, which each test collects in its own StringWriter. Parallel runs are switched off
 * because PlayerPrefs, the Console and the engine are shared by every test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from cleared PlayerPrefs and a fresh scene 0 of the example, with the log captured.</summary>
public abstract class GameTest
{
	readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		Start();
	}

	protected static void Start()
	{
		Program.Boot();
		Run("wait 0.1");
	}

	protected static void Run(params string[] commands)
	{
		foreach (string command in commands)
			Program.Run(command);
	}

	protected static void PlayLevel(int n) => Run("click Play", "wait 2", "click Level" + n, "wait 6");

	protected static void Complete(int score) => Run("score " + score, "send UI OnGameComplete", "wait 3");

	protected static UIManager UI => UIManager.instance;

	protected static LevelEditor Button(int n) => UI.Levels[n - 1].GetComponent<LevelEditor>();

	protected string[] Log => log.ToString().Split(Environment.NewLine);

	/// <summary>
	/// 12 is the length of "AdsManager: ", so "AdsManager: HideBanner" yields "HideBanner".
	/// </summary>
	protected string[] Ads => Log.Where(l => l.StartsWith("AdsManager: ")).Select(l => l.Substring(12)).ToArray();
}
