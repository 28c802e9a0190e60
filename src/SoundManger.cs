/*
 * Plays game sound effects from assigned AudioSources through a singleton. Each method does
 * nothing unless the PlayerPrefs string "SOUND" is exactly "ON". GetString returns an empty string
 * for a missing key, so sound stays off until that key is set.
 */
using UnityEngine;

public class SoundManger : MonoBehaviour {

	public static SoundManger instance;

	public AudioSource engineSound;
	public AudioSource crackSound;
	public AudioSource crowdSound;
	public AudioSource hitSound;
	public AudioSource coinSound;
	public AudioSource starsSound;
	public AudioSource checkPointSound;
	public AudioSource tireLandSound;
	// Use this for initialization
	void Start () {
		
		// Set in Start rather than Awake, so a caller running before this Start finds instance
		// still null.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void EngineSound()
	{
		if (PlayerPrefs.GetString ("SOUND") == "ON") {
			engineSound.Play ();
		}
	}

	public void GameOverSound()
	{
		if (PlayerPrefs.GetString ("SOUND") == "ON") {
			crackSound.Play ();
			crowdSound.Play ();
			hitSound.Play ();
			engineSound.Stop ();
		}
	}

	public void CoinSound()
	{
		if (PlayerPrefs.GetString ("SOUND") == "ON") {
			coinSound.Play ();
		}
	}

	public void StarSound()
	{
		if (PlayerPrefs.GetString ("SOUND") == "ON") {
			starsSound.Play ();
			engineSound.Stop ();
		}
	}

	public void PlayCheckPointSound()
	{
		if (PlayerPrefs.GetString ("SOUND") == "ON") {
			checkPointSound.Play ();
		}
	}

	public void PlayTireLandSound()
	{
		if (PlayerPrefs.GetString ("SOUND") == "ON") {
			tireLandSound.Play ();
		}
	}

}
