using UnityEngine;

/// <summary>
/// The bike's component. The stunt ride adds to score and coinsCollected; the UI reads and clears them.
/// </summary>
public class BikeController : MonoBehaviour {

	public static BikeController instance;
	public static int score;
	public static int coinsCollected;
	public static bool isControllable;

	// The rider's ragdoll, hidden when the bike respawns.
	public GameObject characterRagdoll;

	void Awake () {
		instance = this;
	}
}
