/*
 * Runs the menus and in-game overlays of a level-based bike game. It switches panels from button
 * callbacks, loads levels by scene name, counts up the end-of-level score to award up to three
 * stars, and pages through the level and bike selections. The public statics instance,
 * isGameStart, currentLevel and currentLevelName hold shared state. currentLevelName must be
 * "Level" followed by a number, because several methods parse the number from index 5. Awake reads
 * saved progress, Start caches the tweens that OnPlay and OnBack need, and Update polls the Back
 * key and keeps the arrow buttons matched to the scroll and bike positions.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class UIManager : MonoBehaviour
{
	public static bool isGameStart;

	public UIScrollView levelScrollView;

	public UIPanel homePanel;

	public UIPanel levelPanel;

	public UIPanel mainPanel;

	public UIPanel loadingpanel;

	public UIPanel inGamePlayPanel;

	public UIPanel pausePanel;

	public UIPanel levelCompletePanel;

	public UIPanel gameOverPanel;

	public UIPanel fadepanel;

	public UIPanel bikeSelectionPanel;
	public UIPanel instructionPanel;

	public GameObject setting;
	
	public GameObject home;

	public UISprite checkmarkON;

	public UISprite checkmarkOFF;

	public GameObject[] Levels;

	/// <summary>
	/// Star thresholds indexed by currentLevel - 1. ScoreCounting gives star one above this value,
	/// star two above it plus 500 and star three above it plus 1000.
	/// </summary>
	public int[] minScore;

	/// <summary>
	/// Coin totals indexed by currentLevel - 1, so the array needs an entry for every level that
	/// can be loaded.
	/// </summary>
	public int[] coinsPerLevel;

	public List<Transform> Bikes;

	public UILabel flipLabel;

	public UILabel levelDisplay;

	public UILabel collectedCoins;

	public UILabel scoreDisplay;

	public Transform coinImage;

	public GameObject levelScreen1;

	public GameObject levelScreen2;

	public GameObject levelScreen3;

	public UISlider loadingSlider;

	public Transform leftArrow;

	public Transform rightArrow;

	public Transform bikeLeftArrow;

	public Transform bikeRightArrow;

	public Transform play;

	public Transform settings;

	public Transform upgrades;

	public GameObject NextlevelButton;

	private TweenPosition homePanelPosition;

	private TweenPosition levelPanelPosition;

	private TweenPosition playPosition;

	private TweenPosition settingsPosition;

	private TweenPosition upgradesPosition;

	private bool loadingcntrl = true;

	public static UIManager instance = null;

	/// <summary>
	/// The next level to unlock: the saved completed count plus one, or 1 if nothing is saved yet.
	/// ScoreCounting replaces it with the value DataManager returns.
	/// </summary>
	private int reachedLevelNumber;

	public static string currentLevelName;

	public static int currentLevel;

	private DataStore ds;

	private string data;

	private bool canResumeOnBack;

	/// <summary>
	/// Lets only one bike slide run at a time. Each arrow press clears it, and a moveBike coroutine
	/// sets it again when it ends.
	/// </summary>
	public static bool isLeftOrRight;

	/// <summary>
	/// Index of the bike in view. It stays within 0 to Bikes.Count - 1 only because Update hides
	/// the arrow at each end.
	/// </summary>
	public int bikeCounter;

	public bool isRepositionedBike;

	public Vector3 newBikePos;

	public UISlider Temp;

	void OnApplicationPause(bool pauseStatus)
	{
	}
	void Awake()
	{
		Application.targetFrameRate = 60;
		// instance is assigned here, before any Start runs, so other scripts can reach this
		// manager from their own Start.
		instance = this;
		if (PlayerPrefs.HasKey("LevelCompleted"))
		{
			// For example, a saved value of 4 makes the next reachable level 5.
			reachedLevelNumber = PlayerPrefs.GetInt("LevelCompleted") + 1;
		}
		else
		{
			reachedLevelNumber = 1;
		}
		DataManager.OnStart(reachedLevelNumber);
		isGameStart = false;
	}
	
	void Start()
	{
		loadingcntrl = true;
		GameObject.Find("Canvas").gameObject.SetActive(true);
		if (Application.internetReachability != NetworkReachability.NotReachable && Application.platform != RuntimePlatform.OSXEditor)
		{
			// On a reachable network outside the macOS editor, this counter flips between 0 and 1
			// on each Start.
			launchCount++;
			if (launchCount == 2)
			{
				launchCount = 0;
			}
		}
		// These tween references are needed by OnPlay and OnBack, so those callbacks must not run
		// before Start.
		homePanelPosition = homePanel.GetComponent<TweenPosition> ();
		levelPanelPosition = levelPanel.GetComponent<TweenPosition> ();
		playPosition = play.GetComponent<TweenPosition> ();
		settingsPosition = settings.GetComponent<TweenPosition> ();
		upgradesPosition = upgrades.GetComponent<TweenPosition> ();
		leftArrow.gameObject.SetActive(false);
		if (!PlayerPrefs.HasKey("SOUND"))
		{
			PlayerPrefs.SetString("SOUND", "ON");
		}
		isLeftOrRight = true;
	}
	
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			// All these checks run in sequence on the same key press. This first one quits only
			// when the home panel sits at x 0 with no settings, help or bike overlay open.
			if (homePanel.gameObject.transform.localPosition.x == 0 && !setting.gameObject.activeSelf && !instructionPanel.gameObject.activeSelf && !bikeSelectionPanel.gameObject.activeSelf)
			{
				Application.Quit();
			}
			if (inGamePlayPanel.gameObject.activeSelf)
			{
				OnPause();
				StartCoroutine("EnableResumeOnBack");
			}
			
			if (levelPanel.alpha == 1)
			{
				OnBack();
			}
			
			if (instructionPanel.gameObject.activeSelf)
			{
				OnHelpback();
			}
			
			// canResumeOnBack is set only by EnableResumeOnBack one frame or more after pausing.
			// Without it the same Back press that paused would reach this check and resume at once.
			if (pausePanel.gameObject.activeSelf && canResumeOnBack)
			{
				OnContinue();
				canResumeOnBack = false;
			}
			if (setting.gameObject.activeSelf)
			{
				OnSettingBack();
			}
		}
		scoreDisplay.text = BikeController.score.ToString();
		// The scroll target moves in steps of 1000 from 0. At 0 only the right arrow shows, at
		// -2000 only the left, and at -1000 both.
		if (SpringPanel.instance.target.x > -1)
		{
			leftArrow.gameObject.SetActive(false);
			rightArrow.gameObject.SetActive(true);
		}
		else if (SpringPanel.instance.target.x < -1900)
		{
			leftArrow.gameObject.SetActive(true);
			rightArrow.gameObject.SetActive(false);
		}
		else
		{
			leftArrow.gameObject.SetActive(true);
			rightArrow.gameObject.SetActive(true);
		}
		if (bikeCounter == Bikes.Count - 1)
		{
			bikeRightArrow.gameObject.SetActive(false);
		}
		else
		{
			bikeRightArrow.gameObject.SetActive(true);
		}
		if (bikeCounter == 0)
		{
			bikeLeftArrow.gameObject.SetActive(false);
		}
		else
		{
			bikeLeftArrow.gameObject.SetActive(true);
		}
	}

	public void OnupGrade()
	{
		homePanel.gameObject.SetActive(false);
		bikeSelectionPanel.gameObject.SetActive(true);
	}
	
	/// <summary>
	/// Started from Update right after OnPause, so Back resumes the game only on a later press.
	/// </summary>
	IEnumerator EnableResumeOnBack()
	{
		// Time.timeScale is near zero here, so this scaled wait lasts about one real second.
		yield return new WaitForSeconds(0.000001f);
		canResumeOnBack = true;
	}
	
	public void OnLevelSelect()
	{
		// The level starts only if the pressed button's second child is inactive. The level number
		// comes from the button name, so "Level12" gives 12.
		if (!UIButton.current.transform.GetChild(1).gameObject.activeSelf)
		{
			GameObject.Find("Canvas").gameObject.SetActive(false);
			AdsManager.HideBanner();
			currentLevelName = UIButton.current.name;
			currentLevel = int.Parse(currentLevelName.Substring(5));
			if (loadingcntrl)
			{
				loadingpanel.gameObject.SetActive(true);
			}
			else
			{
				loadingpanel.gameObject.SetActive(false);
			}
			StartCoroutine("LoadLevel");
			levelPanel.alpha = 0f;
			homePanel.alpha = 0f;
		}
	}
	
	/// <summary>
	/// The loading bar rises each frame by deltaTime times a random factor from 0 to 0.5, apart
	/// from the async load itself. The game panels show half a second after the bar reaches exactly
	/// 1.
	/// </summary>
	IEnumerator LoadLevel()
	{
		levelDisplay.text = "Level " + currentLevel;
		Application.LoadLevelAsync(currentLevelName);
		while (loadingSlider.value != 1)
		{
			loadingSlider.value += Time.deltaTime * UnityEngine.Random.Range(0, 0.5f);
			yield return 0;
		}
		yield return new WaitForSeconds(0.5f);
		levelPanel.gameObject.SetActive(false);
		homePanel.gameObject.SetActive(false);
		loadingpanel.gameObject.SetActive(false);
		mainPanel.gameObject.SetActive(false);
		BikeController.coinsCollected = 0;
		BikeController.score = 0;
		levelPanel.alpha = 1f;
		homePanel.alpha = 1f;
		inGamePlayPanel.gameObject.SetActive(true);
		isGameStart = true;
		SoundManger.instance.EngineSound();
		BikeController.score = 0;
		BikeController.coinsCollected = 0;
		// A level with 25 coins shows "0/25".
		collectedCoins.text = 0 + "/" + coinsPerLevel [currentLevel - 1];
		// The help panel opens once, on the first level ever loaded, and a saved key stops it from
		// showing again.
		if (!PlayerPrefs.HasKey ("isForFirstTime")) {
			instructionPanel.gameObject.SetActive (true);
			PlayerPrefs.SetInt("isForFirstTime",1);
		}
		if (Application.internetReachability != NetworkReachability.NotReachable && Application.platform != RuntimePlatform.OSXEditor)
		{
			LevelCompleteCheck = false;
		}
	}
	public void OnHelp()
	{
		homePanel.gameObject.SetActive (false);
		instructionPanel.gameObject.SetActive (true);
		instructionPanel.transform.GetChild (1).gameObject.SetActive (true);
	}
	
	public void OnHelpback()
	{
		instructionPanel.transform.GetChild (1).gameObject.SetActive (false);
		homePanel.gameObject.SetActive (true);
		instructionPanel.gameObject.SetActive (false);
	}
	
	public void OnMoreGames()
	{

	}
	
	public void OnReview()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntrider");
	}
	
	public void OnNextLevel()
	{
		BikeController.score = 0;
		BikeController.coinsCollected = 0;
		ResetStars();
		loadingSlider.value = 0f;
		mainPanel.gameObject.SetActive(true);
		levelCompletePanel.alpha = 0;
		// The number is parsed from the current name and then advanced, so "Level12" becomes
		// "Level13" before it loads.
		currentLevel = int.Parse(currentLevelName.Substring(5));
		currentLevel++;
		currentLevelName = "Level" + currentLevel;
		Debug.Log("OnNext");
		StartCoroutine("LoadLevel");
	}
	
	public void OnBack()
	{
		// The home and level panels slide back, and the three menu buttons return with delays of
		// 0.8, 1.0 and 1.2 seconds.
		homePanelPosition.PlayReverse();
		levelPanelPosition.PlayReverse();
		playPosition.delay = 0.8f;
		settingsPosition.delay = 1f;
		upgradesPosition.delay = 1.2f;
		playPosition.Play();
		settingsPosition.Play();
		upgradesPosition.Play();
	}
	
	public void OnRepos()
	{
		// isGameStart stays false until WaitToRegenerateBike has counted 0.7 scaled seconds after
		// the new bike is made.
		isGameStart = false;
		BikeController.instance.characterRagdoll.SetActive(false);
		gameOverPanel.gameObject.SetActive(false);
		inGamePlayPanel.gameObject.SetActive(true);
		GameManager.instance.GenrateNewBike ();
		SoundManger.instance.EngineSound();
		StartCoroutine(WaitToRegenerateBike());
	}

	IEnumerator WaitToRegenerateBike()
	{
		float i = 0;
		while (i < 0.7f)
		{
			i += Time.deltaTime;
			yield return 0;
		}
		isGameStart = true;
	}

	public void OnReset()
	{
		Application.LoadLevel(0);
	}
	
	public void OnSettingBack()
	{
		home.gameObject.SetActive(true);
		setting.gameObject.SetActive(false);
	}
	
	public void OnSetting()
	{
		home.gameObject.SetActive(false);
		setting.gameObject.SetActive(true);
	}
	
	public void OnPlay()
	{
		levelPanel.gameObject.SetActive(true);
		// All three menu buttons leave with the same 0.8-second delay while both panels tween
		// forward.
		playPosition.delay = 0.8f;
		settingsPosition.delay = 0.8f;
		upgradesPosition.delay = 0.8f;
		playPosition.PlayReverse();
		settingsPosition.PlayReverse();
		upgradesPosition.PlayReverse();
		AdsManager.Show_Unity_Admob();
		homePanelPosition.Play();
		levelPanelPosition.Play();
	}
	
	/// <summary>
	/// Cross-fades the home and level panels at half a unit per second, which takes about two
	/// seconds.
	/// </summary>
	IEnumerator ScreenChange()
	{
		while (homePanel.alpha > 0)
		{
			homePanel.alpha -= Time.deltaTime * 0.5f;
			levelPanel.alpha += Time.deltaTime * 0.5f;
			yield return 0;
		}
	}
	
	public void OnLeftArrow()
	{
		rightArrow.gameObject.SetActive(true);
		levelScrollView.GetComponent<SpringPanel>().enabled = true;
		// Each press moves the scroll target one page of 1000 units. This method hides its own
		// arrow at the first page, and OnRightArrow does the same at the last.
		SpringPanel.instance.target.x += 1000;
		if (SpringPanel.instance.target.x > -1)
		{
			leftArrow.gameObject.SetActive(false);
		}
    }
	
	public void OnRightArrow()
	{
		leftArrow.gameObject.SetActive(true);
		levelScrollView.GetComponent<SpringPanel>().enabled = true;
		SpringPanel.instance.target.x -= 1000;
		if (SpringPanel.instance.target.x < -1900)
		{
			rightArrow.gameObject.SetActive(false);
		}
	}
	
	public void OnPause()
	{
		AdsManager.Show_Admob_Unity();
		// The scale is kept very small rather than 0, so scaled waits like EnableResumeOnBack
		// still finish.
		Time.timeScale = 0.000001f;
		canResumeOnBack = false;
		pausePanel.gameObject.SetActive(true);
		inGamePlayPanel.gameObject.SetActive(false);
	}
	
	public void OnContinue()
	{
		Time.timeScale = 1f;
		pausePanel.gameObject.SetActive(false);
		inGamePlayPanel.gameObject.SetActive(true);
	}
	
	public void OnReplay()
	{
		BikeController.score = 0;
		BikeController.coinsCollected = 0;
		ResetStars();
		gameOverPanel.gameObject.SetActive(false);
		pausePanel.gameObject.SetActive(false);
		loadingSlider.value = 0f;
		Time.timeScale = 1f;
		fadepanel.gameObject.SetActive(true);
		StartCoroutine(FadeInOut());
	}
	
	/// <summary>
	/// The fade in and the fade out each take about one second, since alpha changes by deltaTime
	/// per frame. The scene loads while the screen is covered.
	/// </summary>
	IEnumerator FadeInOut()
	{
		while (fadepanel.alpha != 1)
		{
			fadepanel.alpha += Time.deltaTime;
			yield return 0;
		}
		
		AsyncOperation async = Application.LoadLevelAsync(currentLevelName);
		yield return async;
		
		while (fadepanel.alpha != 0)
		{
			fadepanel.alpha -= Time.deltaTime;
			yield return 0;
		}
		yield return new WaitForSeconds(0.5f);
		levelPanel.gameObject.SetActive(false);
		homePanel.gameObject.SetActive(false);
		loadingpanel.gameObject.SetActive(false);
		mainPanel.gameObject.SetActive(false);
		levelPanel.alpha = 1f;
		homePanel.alpha = 1f;
		inGamePlayPanel.gameObject.SetActive(true);
		isGameStart = true;
		SoundManger.instance.EngineSound();
		if (Application.internetReachability != NetworkReachability.NotReachable && Application.platform != RuntimePlatform.OSXEditor)
		{
			LevelCompleteCheck = false;
		}
	}
	
	public void OnMenu()
	{
		Time.timeScale = 1f;
		ResetStars();
		Application.LoadLevel("StartScene");
	}
	
	public void OnGameComplete()
	{
		// The count returns to 0 at 5 only on a reachable network outside the macOS editor, and
		// only when LevelCompleteCheck is clear. LoadLevel and FadeInOut clear that flag.
		gameCompleteCount++;
		if (Application.internetReachability != NetworkReachability.NotReachable && Application.platform != RuntimePlatform.OSXEditor && !LevelCompleteCheck)
		{
			LevelCompleteCheck = true;
			if (gameCompleteCount == 5)
			{
				gameCompleteCount = 0;
			}
		}
		isGameStart = false;
		inGamePlayPanel.gameObject.SetActive(false);
		// Level 30 gets no next-level button.
		if (currentLevel == 30)
		{
			NextlevelButton.SetActive(false);
		}
		levelCompletePanel.alpha = 1;
		StartCoroutine("ScoreCounting");
	}

	/// <summary>
	/// Scales each of the three star fills to zero so their tweens grow from nothing next time.
	/// This runs only while the completion panel is active.
	/// </summary>
	void ResetStars()
	{
		if (levelCompletePanel.gameObject.activeSelf)
		{
			for (int i = 0; i < 3; i++)
			{
				LevelComplete.instance.stars [i].transform.GetChild (0).localScale = Vector3.zero;
			}
			levelCompletePanel.alpha = 0;
		}
	}

	IEnumerator ScoreCounting()
	{
		int stars = 0;
		int counter = 0;
		// The counter rises by 20 per frame and is capped at the score. With a score of 1234 and a
		// threshold of 300, star one comes at 320, star two at 820, and star three never, so stars
		// ends at 2. A score of 0 skips the loop and awards no stars.
		while (counter != BikeController.score)
		{
			counter += 20;
			if (counter > BikeController.score)
			{
				counter = BikeController.score;
			}
			if (stars < 1 && counter > minScore[currentLevel - 1])
			{
				// Each star's tween and sound start once, on the step that passes its threshold.
				LevelComplete.instance.stars [0].transform.GetChild (0).gameObject.SetActive (true);
				LevelComplete.instance.stars [0].transform.GetChild (0).GetComponent<TweenScale> ().Play ();
				SoundManger.instance.StarSound ();
				stars = 1;
			}
			if (stars < 2 && counter > minScore[currentLevel - 1] + 500)
			{
				LevelComplete.instance.stars [1].transform.GetChild (0).gameObject.SetActive (true);
				LevelComplete.instance.stars [1].transform.GetChild (0).GetComponent<TweenScale> ().Play ();
				SoundManger.instance.StarSound ();
				stars = 2;
			}
			if (stars < 3 && counter > minScore[currentLevel - 1] + 1000)
			{
				LevelComplete.instance.stars [2].transform.GetChild (0).gameObject.SetActive (true);
				LevelComplete.instance.stars [2].transform.GetChild (0).GetComponent<TweenScale> ().Play ();
				SoundManger.instance.StarSound ();
				stars = 3;
			}
			LevelComplete.instance.score.text = counter.ToString();
			yield return 0;
		}
		reachedLevelNumber = DataManager.OnLevelComplete(reachedLevelNumber, currentLevelName, stars);
	}
	
	public void OnGameOver()
	{
		AdsManager.Show_Unity_Admob_Heyzap();
		inGamePlayPanel.gameObject.SetActive(false);
		gameOverPanel.gameObject.SetActive(true);
	}

	public void OnSoundOnOff()
	{
		// Only buttons named "ON" or "OFF" change the stored setting. Any other name leaves it
		// unchanged.
		if (UIButton.current.name.Equals("ON"))
		{
			PlayerPrefs.SetString("SOUND", "ON");
		}
		if (UIButton.current.name.Equals("OFF"))
		{
			PlayerPrefs.SetString("SOUND", "OFF");
		}
	}
	
	public void OnLeftArrowBike()
	{
		// The counter and positions change only when no slide is running. Every bike moves 1000
		// units, so the chosen bike takes the same spot.
		if (isLeftOrRight)
		{
			bikeCounter--;
			isLeftOrRight = false;
			foreach (Transform Bike in Bikes)
			{
				StartCoroutine(moveBike(Bike, Bike.localPosition - new Vector3(1000, 0, 0)));
			}
		}
	}
	
	public void OnRightArrowBike()
	{
		if (isLeftOrRight)
		{
			bikeCounter++;
			isLeftOrRight = false;
			foreach (Transform Bike in Bikes)
			{
				StartCoroutine(moveBike(Bike, Bike.localPosition + new Vector3(1000, 0, 0)));
			}
		}
	}

	public void OnSelectBike()
	{
		homePanel.gameObject.SetActive (true);
		mainPanel.gameObject.SetActive(true);
		bikeSelectionPanel.gameObject.SetActive (false);
	}
	
	IEnumerator moveBike(Transform bike, Vector3 newPos)
	{
		float i = 0;
		while (i < 1f)
		{
			i += Time.deltaTime;
			// The lerp starts from the current position with a growing t, so the bike eases in.
			// Once t reaches 1 it lands exactly on newPos.
			bike.localPosition = Vector3.Lerp(bike.localPosition, newPos, i);
			yield return 0;
		}
		isLeftOrRight = true;
	}
	static int launchCount = 0;
	
	void OnEnable()
	{
	}
	
	void OnDisable()
	{
	}
	private int gameCompleteCount;
	private bool LevelCompleteCheck;
}
