/*
 * Sets the lock objects for levels 2 through 30 from PlayerPrefs when the scene starts. Start
 * makes two passes over the keys Level_2 to Level_30. The first pass creates any missing key with
 * the value 1 and shows its lock. The second pass reads every key back, showing the lock on 1 and
 * hiding it on 2. Nothing in this class writes 2, so a lock is hidden only when other code has
 * stored that value. Level 1 has no key or lock field here.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {

	/// <summary>
	/// Lock fields are numbered by level, from 2 to 30. Each one must be assigned in the Inspector,
	/// because Start calls SetActive on every one of them without a null check.
	/// </summary>
	public GameObject Lock2;
	public GameObject Lock3;
	public GameObject Lock4;
	public GameObject Lock5;
	public GameObject Lock6;
	public GameObject Lock7;
	public GameObject Lock8;
	public GameObject Lock9;
	public GameObject Lock10;
	public GameObject Lock11;
	public GameObject Lock12;
	public GameObject Lock13;
	public GameObject Lock14;
	public GameObject Lock15;
	public GameObject Lock16;
	public GameObject Lock17;
	public GameObject Lock18;
	public GameObject Lock19;
	public GameObject Lock20;
	public GameObject Lock21;
	public GameObject Lock22;
	public GameObject Lock23;
	public GameObject Lock24;
	public GameObject Lock25;
	public GameObject Lock26;
	public GameObject Lock27;
	public GameObject Lock28;
	public GameObject Lock29;
	/// <summary>
	/// Lock30 pairs with the key Level_30. Adding a level means adding a field here and matching
	/// blocks in both passes of Start.
	/// </summary>
	public GameObject Lock30;

	
	
	/// <summary>
	/// Start runs once, before this component's first Update. The first pass must come before the
	/// second, so that every key read below already exists.
	/// </summary>
	void Start () {
		
		// First pass: a missing key is created with 1, the locked value, so a fresh install begins
		// with levels 2 to 30 locked. A key that already exists is left untouched, whatever its
		// value.
		if(!PlayerPrefs.HasKey("Level_2")){
			
			PlayerPrefs.SetInt("Level_2", 1);
			
			// The second pass reads this 1 back and activates Lock2 again, so both passes agree on
			// a newly created key.
			Lock2.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_3")){
			
			PlayerPrefs.SetInt("Level_3", 1);
			
			Lock3.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_4")){
			
			PlayerPrefs.SetInt("Level_4", 1);
			
			Lock4.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_5")){
			
			PlayerPrefs.SetInt("Level_5", 1);
			
			Lock5.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_6")){
			
			PlayerPrefs.SetInt("Level_6", 1);
			
			Lock6.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_7")){
			
			PlayerPrefs.SetInt("Level_7", 1);
			
			Lock7.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_8")){
			
			PlayerPrefs.SetInt("Level_8", 1);
			
			Lock8.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_9")){
			
			PlayerPrefs.SetInt("Level_9", 1);
			
			Lock9.SetActive(true);
			
		}
		
		// The blocks repeat unchanged from Level_10 onward. The key text and the field number must
		// match by hand, because nothing else ties them together.
		if(!PlayerPrefs.HasKey("Level_10")){
			
			PlayerPrefs.SetInt("Level_10", 1);
			
			Lock10.SetActive(true);
			
		}
		
		if(!PlayerPrefs.HasKey("Level_11")){
			
			PlayerPrefs.SetInt("Level_11", 1);
			
			Lock11.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_12")){
			
			PlayerPrefs.SetInt("Level_12", 1);
			
			Lock12.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_13")){
			
			PlayerPrefs.SetInt("Level_13", 1);
			
			Lock13.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_14")){
			
			PlayerPrefs.SetInt("Level_14", 1);
			
			Lock14.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_15")){
			
			PlayerPrefs.SetInt("Level_15", 1);
			
			Lock15.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_16")){
			
			PlayerPrefs.SetInt("Level_16", 1);
			
			Lock16.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_17")){
			
			PlayerPrefs.SetInt("Level_17", 1);
			
			Lock17.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_18")){
			
			PlayerPrefs.SetInt("Level_18", 1);
			
			Lock18.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_19")){
			
			PlayerPrefs.SetInt("Level_19", 1);
			
			Lock19.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_20")){
			
			PlayerPrefs.SetInt("Level_20", 1);
			
			Lock20.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_21")){
			
			PlayerPrefs.SetInt("Level_21", 1);
			
			Lock21.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_22")){
			
			PlayerPrefs.SetInt("Level_22", 1);
			
			Lock22.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_23")){
			
			PlayerPrefs.SetInt("Level_23", 1);
			
			Lock23.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_24")){
			
			PlayerPrefs.SetInt("Level_24", 1);
			
			Lock24.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_25")){
			
			PlayerPrefs.SetInt("Level_25", 1);
			
			Lock25.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_26")){
			
			PlayerPrefs.SetInt("Level_26", 1);
			
			Lock26.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_27")){
			
			PlayerPrefs.SetInt("Level_27", 1);
			
			Lock27.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_28")){
			
			PlayerPrefs.SetInt("Level_28", 1);
			
			Lock28.SetActive(true);
			
		}

		if(!PlayerPrefs.HasKey("Level_29")){
			
			PlayerPrefs.SetInt("Level_29", 1);
			
			Lock29.SetActive(true);
			
		}

		// This is the last key of the first pass. Since every key from Level_2 to Level_30 now
		// exists, the GetInt calls below never fall back to their default of 0 for a missing key.
		if(!PlayerPrefs.HasKey("Level_30")){
			
			PlayerPrefs.SetInt("Level_30", 1);
			
			Lock30.SetActive(true);
			
		}

		// Second pass: each key is read once per branch. Example: if Level_2 holds 1, Lock2 is
		// activated, and if it holds 2, Lock2 is deactivated. Any other value, such as 3, matches
		// neither branch, so Lock2 keeps whatever active state the scene or the first pass gave
		// it.
		if(PlayerPrefs.GetInt("Level_2") == 1){
			
			Lock2.SetActive(true);
			
		}

		// Deactivating on 2 overrides both the scene's initial state and any activation from the
		// first pass. A stored int equals at most one of 1 and 2, so the order of the two checks
		// never changes the result.
		if(PlayerPrefs.GetInt("Level_2") == 2){
			
			Lock2.SetActive(false);
			
		}

		if(PlayerPrefs.GetInt("Level_3") == 1){
			
			Lock3.SetActive(true);
			
		}

		if(PlayerPrefs.GetInt("Level_3") == 2){
			
			Lock3.SetActive(false);
			
		}

		if(PlayerPrefs.GetInt("Level_4") == 1){
			
			Lock4.SetActive(true);
			
		}

		if(PlayerPrefs.GetInt("Level_4") == 2){
			
			Lock4.SetActive(false);
			
		}

		if(PlayerPrefs.GetInt("Level_5") == 1){
			
			Lock5.SetActive(true);
			
		}

		if(PlayerPrefs.GetInt("Level_5") == 2){
			
			Lock5.SetActive(false);
			
		}

		if(PlayerPrefs.GetInt("Level_6") == 1){
			
			Lock6.SetActive(true);
			
		}

		if(PlayerPrefs.GetInt("Level_6") == 2){
			
			Lock6.SetActive(false);
			
		}

		if(PlayerPrefs.GetInt("Level_7") == 1){
			
			Lock7.SetActive(true);
			
		}

		if(PlayerPrefs.GetInt("Level_7") == 2){
			
			Lock7.SetActive(false);
			
		}

		if(PlayerPrefs.GetInt("Level_8") == 1){
			
			Lock8.SetActive(true);
			
		}

		if(PlayerPrefs.GetInt("Level_8") == 2){
			
			Lock8.SetActive(false);
			
		}

		if(PlayerPrefs.GetInt("Level_9") == 1){
			
			Lock9.SetActive(true);
			
		}

		if(PlayerPrefs.GetInt("Level_9") == 2){
			
			Lock9.SetActive(false);
			
		}

		if(PlayerPrefs.GetInt("Level_10") == 1){
			
			Lock10.SetActive(true);
			
		}

		if(PlayerPrefs.GetInt("Level_10") == 2){
			
			Lock10.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_11") == 1){
			
			Lock11.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_11") == 2){
			
			Lock11.SetActive(false);
			
		}

		if(PlayerPrefs.GetInt("Level_12") == 1){
			
			Lock12.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_12") == 2){
			
			Lock12.SetActive(false);
			
		}

		if(PlayerPrefs.GetInt("Level_13") == 1){
			
			Lock13.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_13") == 2){
			
			Lock13.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_14") == 1){
			
			Lock14.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_14") == 2){
			
			Lock14.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_15") == 1){
			
			Lock15.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_15") == 2){
			
			Lock15.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_16") == 1){
			
			Lock16.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_16") == 2){
			
			Lock16.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_17") == 1){
			
			Lock17.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_17") == 2){
			
			Lock17.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_18") == 1){
			
			Lock18.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_18") == 2){
			
			Lock18.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_19") == 1){
			
			Lock19.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_19") == 2){
			
			Lock19.SetActive(false);
			
		}

		// Every check reads the value fresh from PlayerPrefs rather than caching it. The results
		// therefore reflect the values in effect when Start runs, including the 1s written in the
		// first pass.
		if(PlayerPrefs.GetInt("Level_20") == 1){
			
			Lock20.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_20") == 2){
			
			Lock20.SetActive(false);
			
		}

		if(PlayerPrefs.GetInt("Level_21") == 1){
			
			Lock21.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_21") == 2){
			
			Lock21.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_22") == 1){
			
			Lock22.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_22") == 2){
			
			Lock22.SetActive(false);
			
		}

		if(PlayerPrefs.GetInt("Level_23") == 1){
			
			Lock23.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_23") == 2){
			
			Lock23.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_24") == 1){
			
			Lock24.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_24") == 2){
			
			Lock24.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_25") == 1){
			
			Lock25.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_25") == 2){
			
			Lock25.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_26") == 1){
			
			Lock26.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_26") == 2){
			
			Lock26.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_27") == 1){
			
			Lock27.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_27") == 2){
			
			Lock27.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_28") == 1){
			
			Lock28.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_28") == 2){
			
			Lock28.SetActive(false);
			
		}
		
		if(PlayerPrefs.GetInt("Level_29") == 1){
			
			Lock29.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_29") == 2){
			
			Lock29.SetActive(false);
			
		}

		// Level_30 ends the second pass. A lock above 30 would need its own field, a block in the
		// first pass and a pair of checks here.
		if(PlayerPrefs.GetInt("Level_30") == 1){
			
			Lock30.SetActive(true);
			
		}
		
		if(PlayerPrefs.GetInt("Level_30") == 2){
			
			Lock30.SetActive(false);
			
		}
		
	}
	
	
	
	/// <summary>
	/// Update is empty, so changes to Level_ keys made later in the same scene leave lock
	/// visibility as it is until Start runs again, for example when the scene is loaded anew.
	/// </summary>
	void Update () {
	
	}
}
