/*
 * Saves progress for 30 levels in PlayerPrefs, with one LitJson-encoded DataStore per level under
 * the keys "Lvl1" to "Lvl30". It also shows that progress on the level buttons in
 * UIManager.instance.Levels. OnStart either seeds all the records or unlocks buttons and lights
 * stars from the saved records, and OnLevelComplete updates the played level and unlocks the next
 * one. Both methods reuse the static ds and data fields as scratch space.
 */
using UnityEngine;
using LitJson;

public class DataManager
{
	public static DataStore ds;
	public static string data;

	public static void OnStart(int currentLevel)
	{
		if(PlayerPrefs.HasKey("LevelCompleted"))
		{
			// After the loop, count equals currentLevel, or stays 1 when currentLevel is 1 or
			// less. Example: currentLevel 4 reads Lvl1 to Lvl3, unlocks buttons 0 to 2 with their
			// stars, then unlocks button 3 below.
			int count = 1;

			for(count = 1; count <= currentLevel - 1; count++)
			{
				string jsonEncodedString = PlayerPrefs.GetString("Lvl" + count);
				ds = JsonMapper.ToObject<DataStore>(jsonEncodedString);

				UIManager.instance.Levels[count - 1].GetComponent<LevelEditor>().levelLock.SetActive(false);

				for (int i = 0; i < ds.star; i++) {

					UIManager.instance.Levels[count - 1].GetComponent<LevelEditor>().stars[i].SetActive(true);
				}
				
			}

			// This runs up to 30, so at most Levels[29], the last button, is touched here.
			if(currentLevel <= 30)
			{

				UIManager.instance.Levels[count - 1].GetComponent<LevelEditor>().levelLock.SetActive(false);
			}
		}
		else
		{
			// "LevelCompleted" is written only by OnLevelComplete, so every call runs this branch
			// until a level is first completed. Each time, it rewrites all 30 records: level 1
			// unlocked, levels 2 to 30 locked, none completed, zero stars.
			ds = new DataStore (1, false, false, 0);
			data = JsonMapper.ToJson(ds);
			PlayerPrefs.SetString("Lvl1", data);
			UIManager.instance.Levels[0].GetComponent<LevelEditor>().levelLock.SetActive(false);

			for(int i = 2; i <= 30; i++)
			{
				ds = new DataStore(i, true, false, 0);
				data = JsonMapper.ToJson(ds);
				PlayerPrefs.SetString("Lvl" + i,data);
			}
		}
	}

	public static int OnLevelComplete(int currentLevel, string currentLevelName, int starsCollected)
	{
		// Drops the first five characters, so a name such as "Level12" yields "12" and the key
		// "Lvl12". Names shorter than five characters make Substring throw.
		string levelNumberText = currentLevelName.Substring(5);
		currentLevelName = "Lvl" + levelNumberText;
		string jsonEncodedString = PlayerPrefs.GetString(currentLevelName);
		ds = JsonMapper.ToObject<DataStore>(jsonEncodedString);


		// Which branch runs depends on the played level's record, just read into ds.
		if(!ds.isLevelCompleted)
		{
			// On the first completion, this stores currentLevel as the last completed level and
			// saves it with starsCollected. The save is keyed by currentLevel, not by the parsed
			// number.
			PlayerPrefs.SetInt("LevelCompleted", currentLevel);
			ds = new DataStore (currentLevel, false, true, starsCollected);
			data = JsonMapper.ToJson(ds);
			PlayerPrefs.SetString("Lvl" + currentLevel,data);
			Debug.Log("Level complete : " + currentLevel);
			AdsManager.Show_Heyzap_Unity_Admob ();
			// Scene index n from 1 to 29 stores 2 under "Level_" plus n+1. Index 30 stores it
			// under "Level_30", and any other index writes nothing.
			if (Application.loadedLevel == 1) 
			{
				PlayerPrefs.SetInt ("Level_2", 2);	
			}
			if (Application.loadedLevel == 2) 
			{
				PlayerPrefs.SetInt ("Level_3", 2);	
			}
			if (Application.loadedLevel == 3) 
			{
				PlayerPrefs.SetInt ("Level_4", 2);	
			}
			if (Application.loadedLevel == 4) 
			{
				PlayerPrefs.SetInt ("Level_5", 2);	
			}
			if (Application.loadedLevel == 5) 
			{
				PlayerPrefs.SetInt ("Level_6", 2);	
			}
			if (Application.loadedLevel == 6) 
			{
				PlayerPrefs.SetInt ("Level_7", 2);	
			}
			if (Application.loadedLevel == 7) 
			{
				PlayerPrefs.SetInt ("Level_8", 2);	
			}
			if (Application.loadedLevel == 8) 
			{
				PlayerPrefs.SetInt ("Level_9", 2);	
			}
			if (Application.loadedLevel == 9) 
			{
				PlayerPrefs.SetInt ("Level_10", 2);	
			}
			if (Application.loadedLevel == 10) 
			{
				PlayerPrefs.SetInt ("Level_11", 2);	
			}

			if (Application.loadedLevel == 11) 
			{
				PlayerPrefs.SetInt ("Level_12", 2);	
			}
			if (Application.loadedLevel == 12) 
			{
				PlayerPrefs.SetInt ("Level_13", 2);	
			}
			if (Application.loadedLevel == 13) 
			{
				PlayerPrefs.SetInt ("Level_14", 2);	
			}
			if (Application.loadedLevel == 14) 
			{
				PlayerPrefs.SetInt ("Level_15", 2);	
			}
			if (Application.loadedLevel == 15) 
			{
				PlayerPrefs.SetInt ("Level_16", 2);	
			}
			if (Application.loadedLevel == 16) 
			{
				PlayerPrefs.SetInt ("Level_17", 2);	
			}
			if (Application.loadedLevel == 17) 
			{
				PlayerPrefs.SetInt ("Level_18", 2);	
			}
			if (Application.loadedLevel == 18) 
			{
				PlayerPrefs.SetInt ("Level_19", 2);	
			}
			if (Application.loadedLevel == 19) 
			{
				PlayerPrefs.SetInt ("Level_20", 2);	
			}
			if (Application.loadedLevel == 20) 
			{
				PlayerPrefs.SetInt ("Level_21", 2);	
			}
			if (Application.loadedLevel == 21) 
			{
				PlayerPrefs.SetInt ("Level_22", 2);	
			}
			if (Application.loadedLevel == 22) 
			{
				PlayerPrefs.SetInt ("Level_23", 2);	
			}
			if (Application.loadedLevel == 23) 
			{
				PlayerPrefs.SetInt ("Level_24", 2);	
			}
			if (Application.loadedLevel == 24) 
			{
				PlayerPrefs.SetInt ("Level_25", 2);	
			}
			if (Application.loadedLevel == 25) 
			{
				PlayerPrefs.SetInt ("Level_26", 2);	
			}
			if (Application.loadedLevel == 26) 
			{
				PlayerPrefs.SetInt ("Level_27", 2);	
			}
			if (Application.loadedLevel == 27) 
			{
				PlayerPrefs.SetInt ("Level_28", 2);	
			}
			if (Application.loadedLevel == 28) 
			{
				PlayerPrefs.SetInt ("Level_29", 2);	
			}
			if (Application.loadedLevel == 29) 
			{
				PlayerPrefs.SetInt ("Level_30", 2);	

			}
			if (Application.loadedLevel == 30) 
			{
				PlayerPrefs.SetInt ("Level_30", 2);	
			}


			// The returned value becomes the next level number, saved as unlocked, not completed,
			// with zero stars.
			currentLevel++;
			ds = new DataStore (currentLevel, false, false, 0);
			data = JsonMapper.ToJson(ds);
			PlayerPrefs.SetString("Lvl" + currentLevel, data);
		}
		else if(ds.star < starsCollected)
		{
			// When a replay earns more stars, the record is rewritten under the parsed number.
			// Equal or fewer stars change nothing, and currentLevel is returned unchanged.
			ds = new DataStore (int.Parse(levelNumberText), false, true, starsCollected);
			data = JsonMapper.ToJson(ds);
			PlayerPrefs.SetString("Lvl" + int.Parse(levelNumberText), data);


		}

		return currentLevel;
	}
}

public class DataStore
{
	public int levelNo;
	public bool isLevelLocked;
	public bool isLevelCompleted;
	public int star;

	/// <summary>
	/// JsonMapper.ToObject creates DataStore through this parameterless constructor, then fills the
	/// public fields by name.
	/// </summary>
	public DataStore()
	{
		
	}

	public DataStore(int levelNo, bool isLevelLocked, bool isLevelCompleted, int star)
	{
		this.levelNo = levelNo;
		this.isLevelLocked = isLevelLocked;
		this.isLevelCompleted = isLevelCompleted;
		this.star = star;
	}
}
