using UnityEngine;

public class Initializer : MonoBehaviour {

	public GameObject mainParent;

	// Use this for initialization
	void Awake () {
		// Removes the copy left by an earlier load, so Start leaves exactly one "MainParent".
		if (GameObject.Find ("MainParent")) {
			Destroy (GameObject.Find("MainParent").gameObject);
		}
	}

	void Start () 
	{
		GameObject MainParent = Instantiate (mainParent) as GameObject;
		MainParent.name = "MainParent";
	}
	
	// Update is called once per frame
	void Update () {
	}
}
