using UnityEngine;

public class LevelComplete : MonoBehaviour {

	public static LevelComplete instance;
	public UILabel score;
	public GameObject[] stars = new GameObject[3];	 
	// Use this for initialization
	void Awake () {

		// The object that wakes last becomes the static reference.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {

	}
}
