/*
 * Holds a scene singleton that caps the frame rate at 40 and respawns the bike. With a cleared
 * checkpoint, it spawns a new bike at the static newBikePos; otherwise it calls UIManager's
 * replay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour {

	public static GameManager instance;

	public static Vector3 newBikePos = Vector3.zero;

	public bool isCheckPointCleard;

	public GameObject Bike;

	public GameObject oldBike;

	// Use this for initialization
	void Awake () {

		instance = this;
		Application.targetFrameRate = 40;

	}
	
	// Update is called once per frame
	void Update () {
		

	}

	public void GenrateNewBike()
	{
		if (isCheckPointCleard) 
		{
			GameObject newBike = Instantiate (Bike, newBikePos, Quaternion.identity) as GameObject;
			BikeController.isControllable = true;
			// BikePos.instance.bike is pointed at the new bike's third child, so the prefab's
			// child order matters.
			BikePos.instance.bike = newBike.transform.GetChild (2).transform;
			Destroy (oldBike);
			BikeController.isControllable = true;
			oldBike = newBike;
		}
		else
		{
			UIManager.instance.OnReplay ();	
		}
	}

	public void OnApplicationPause ()
	{
	}
}
