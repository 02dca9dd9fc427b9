/*
 * Tracks player health and kills during play, places the player at the chosen level's start and
 * decides when the level ends. Damage arrives through CalculatePlayerHealth and kills through
 * EnemyCount. Both paths end in a coroutine that hides the HUD, waits, pauses time, shows an
 * interstitial ad and opens an entry of menues. Progress is stored in PlayerPrefs. Levelup holds
 * the level being played, and Level is the unlock counter that the level-select buttons compare
 * against.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using ChartboostSDK;

using System.Collections.Generic;

public class GameManagerS : MonoBehaviour {
	/// <summary>
	/// Starts at 50. Each AI attack subtracts 7, so the eighth bite kills: 50 − 7×8 = −6.
	/// </summary>
	public float health = 50;

	private int TotalEnemy;
	/// <summary>
	/// Kills in the current level; reset to 0 only when it exactly equals the level's target in
	/// EnemyCount.
	/// </summary>
	private int EnemyCounter;
	public AudioClip player_die;
	public GameObject player;
	public Text player_health;
	public Text  Enemy_health;
	public Text Total_Enemy;

	public GameObject player_hourse;

	public GameObject[]  PlayerPoints;

	/// <summary>
	/// Set once GameOver has played the death sound and opened menu 2. A later GameOver call still
	/// hides the HUD and shows an ad, but skips the sound and the menu.
	/// </summary>
	private bool is_die;
	public GameObject player_position_blood;
	public GameObject blood_prefab;
	/// <summary>
	/// Set after the first blood burst, so the four blood prefabs spawn only once.
	/// </summary>
	private bool is_blood;
	public GameObject Hud;

	public bool Isdead;

	//create the menu to be called
	public	GameObject[] menues;

	/// <summary>
	/// Kill target that playerPosition writes to Total_Enemy. It is only displayed; EnemyCount
	/// keeps its own thresholds, which must match it.
	/// </summary>
	private int target_enemy;

	public Text objectiveText;

	void Awake(){
		if(Application.loadedLevelName == "GamePlay"){
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);

	    Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID",false);
		AppLovin.InitializeSdk();
		}
	}
	
	// Use this for initialization
	void Start () {

		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
		AppLovin.PreloadInterstitial();
		objectiveText.text = PlayerPrefs.GetString("Objective");
		// A stored Level of 0 means the key was never written. Setting it to 2 makes LevelComplete
		// enable the buttons whose num is below 2.
		if(PlayerPrefs.GetInt("Level") == 0){
		PlayerPrefs.SetInt("Level",2);		
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	
	/// <summary>
	/// Subtracts hp, shows the result clamped at 0 and sends Player two Health messages. The first
	/// time health reaches 0 or lower, four blood prefabs spawn at player_position_blood and
	/// GameOver starts. Isdead keeps later hits from starting GameOver again.
	/// </summary>
	public void CalculatePlayerHealth(float hp){

		health -= hp;

		if(health <=0){

			player_health.text = "0";
		}else{

		player_health.text = health.ToString();
		}
		GameObject.Find("Player").SendMessage("Health",1);

		GameObject.Find("Player").SendMessage("Health",30);

		if (health <= 0 && !Isdead) {
			if(!is_blood){
				for(int i =0;i<4;i++){
			Instantiate(blood_prefab,player_position_blood.transform.position,player.transform.rotation);
				}
				is_blood = true;
			}
						StartCoroutine(GameOver ());
						Debug.Log ("Player dead");
			Isdead = true;
				}
				
		}

	public void TimerGameOver(){
	
		StartCoroutine(GameOver ());
	}
	
	/// <summary>
	/// WaitForSeconds counts scaled time, so this resumes only while Time.timeScale is above 0. Ads
	/// then sets timeScale to 0 before menu 2 opens.
	/// </summary>
	IEnumerator GameOver(){
		Hud.SetActive(false);
		yield return new WaitForSeconds(2f);
		Ads();
		if (!is_die) {
			Debug.Log ("Over");
			GetComponent<AudioSource>().PlayOneShot(player_die);
			LoadMenu (2);
			is_die = true;
		}
	}

	public void LoadMenu(int index)
	{
		// A timeScale of 0 halts physics, scaled timers and scaled waits while the menu is open.
		Time.timeScale = 0;

		
		menues[index].SetActiveRecursively(true);
	}

	/// <summary>
	/// Both branches resume time and deactivate menues[index], so the GameOver or PauseMenu lookup
	/// does not change the result.
	/// </summary>
	public void UnLoadMenu(int index){
		Time.timeScale = 1;
		if (GameObject.Find("GameOver")  || GameObject.Find("PauseMenu") ) {
			menues[index].SetActiveRecursively(false);

		}else{
		menues[index].SetActiveRecursively(false);
			Time.timeScale = 1;
		}
	}
	
	//used to calculate the enemy

	public void EnemyCount(int enemy){
		// The level ends only when the count exactly equals the Levelup's target: 5 for Levelup 0,
		// 7 for 1–3, 10 for 4–7 and 13 for 8. For example, on Levelup 1 the seventh kill resets
		// the counter, calls PlayerPrefSet and starts Menu. With a Levelup outside 0–8, Menu is
		// never started. These numbers must match playerPosition and ObjectiveText.
		EnemyCounter += enemy;
		Enemy_health.text = EnemyCounter.ToString();
		Debug.Log ("EnemyCounter == " + EnemyCounter);
		if (PlayerPrefs.GetInt ("Levelup") == 0) {
				
						if (EnemyCounter == 5) {
								EnemyCounter = 0;
				Debug.Log(PlayerPrefs.GetInt("Level"));
				PlayerPrefSet();
				Debug.Log(PlayerPrefs.GetInt("Level"));

								StartCoroutine (Menu ());

						}
				} else if (PlayerPrefs.GetInt ("Levelup") == 1) {
						if (EnemyCounter == 7) {
								EnemyCounter = 0;
				PlayerPrefSet();
								StartCoroutine (Menu ());
				
						}
				} else if (PlayerPrefs.GetInt ("Levelup") == 2) {
						if (EnemyCounter == 7) {
								EnemyCounter = 0;
				PlayerPrefSet();

								StartCoroutine (Menu ());
				
						}


				} else if (PlayerPrefs.GetInt ("Levelup") == 3) {
						if (EnemyCounter == 7) {
								EnemyCounter = 0;
				PlayerPrefSet();

								StartCoroutine (Menu ());
				
						}


				} else if (PlayerPrefs.GetInt ("Levelup") == 4) {
						if (EnemyCounter == 10) {
								EnemyCounter = 0;
				PlayerPrefSet();

								StartCoroutine (Menu ());
				
						}


				} else if (PlayerPrefs.GetInt ("Levelup") == 5) {
						if (EnemyCounter == 10) {
								EnemyCounter = 0;
				PlayerPrefSet();

								StartCoroutine (Menu ());
				
						}


				} else if (PlayerPrefs.GetInt ("Levelup") == 6) {
						if (EnemyCounter == 10) {
								EnemyCounter = 0;
				PlayerPrefSet();

								StartCoroutine (Menu ());
				
						}
				} else if (PlayerPrefs.GetInt ("Levelup") == 7) {
						if (EnemyCounter == 10) {
								EnemyCounter = 0;
				PlayerPrefSet();

								StartCoroutine (Menu ());
				
						}


				} else if (PlayerPrefs.GetInt ("Levelup") == 8) {
						if (EnemyCounter == 13) {
								EnemyCounter = 0;
				PlayerPrefSet();

								StartCoroutine (Menu ());
				
						}

				}
	}


	/// <summary>
	/// Raises Level by one only when the finished level is exactly two below it. With Level 2,
	/// finishing Levelup 0 makes Level 3. Finishing Levelup 1 (difference 1), or replaying 0 once
	/// Level is 3 (difference 3), leaves it unchanged.
	/// </summary>
	private void PlayerPrefSet(){
		if(PlayerPrefs.GetInt("Levelup") < PlayerPrefs.GetInt("Level") ){
			if(PlayerPrefs.GetInt("Level") - PlayerPrefs.GetInt("Levelup") == 2){
				PlayerPrefs.SetInt("Level",PlayerPrefs.GetInt("Level")+1);
			}
		}
	}

	/// <summary>
	/// Waits 3 seconds of scaled time after the final kill, then pauses, shows an ad and opens menu
	/// 3.
	/// </summary>
	IEnumerator Menu()
	{
		Hud.SetActive(false);
		yield return new WaitForSeconds(3f);
		Time.timeScale = 0;
		Ads();
		LoadMenu (3);
	}

	//called the position funtion to set the player position

	public void playerPosition()
	{
		Debug.Log("Level position"+ PlayerPrefs.GetInt("Levelup"));
		player.SetActive(true);
		// Each Levelup places the player and the horse at PlayerPoints[Levelup], except 8, which
		// reuses PlayerPoints[7]. Levelup 7 and 8 therefore need PlayerPoints to hold at least 8
		// entries.
		if (PlayerPrefs.GetInt ("Levelup") == 0) {
						target_enemy = 5;
						Total_Enemy.text = target_enemy.ToString ();
						player.transform.position = new Vector3 (PlayerPoints [0].transform.position.x, 
	                                        PlayerPoints [0].transform.position.y, PlayerPoints [0].transform.position.z);
						player_hourse.transform.position = new Vector3 (PlayerPoints [0].transform.position.x, 
	                                        PlayerPoints [0].transform.position.y, PlayerPoints [0].transform.position.z);		
				} 
		// This begins a separate if chain, so Levelup 0 matches the test above and none of the
		// tests below.
		if (PlayerPrefs.GetInt ("Levelup") == 1) {
						target_enemy = 7;
						Total_Enemy.text = target_enemy.ToString ();
						player.transform.position = new Vector3 (PlayerPoints [1].transform.position.x, 
	                                        PlayerPoints [1].transform.position.y, PlayerPoints [1].transform.position.z);
						player_hourse.transform.position = new Vector3 (PlayerPoints [1].transform.position.x, 
	                                        PlayerPoints [1].transform.position.y, PlayerPoints [1].transform.position.z);					
				} else if (PlayerPrefs.GetInt ("Levelup") == 2) {
						target_enemy = 7;
						Total_Enemy.text = target_enemy.ToString ();
						player.transform.position = new Vector3 (PlayerPoints [2].transform.position.x, 
	                                        PlayerPoints [2].transform.position.y, PlayerPoints [2].transform.position.z);
						player_hourse.transform.position = new Vector3 (PlayerPoints [2].transform.position.x, 
	                                        PlayerPoints [2].transform.position.y, PlayerPoints [2].transform.position.z);					
				} else if (PlayerPrefs.GetInt ("Levelup") == 3) {
						target_enemy = 7;
						Total_Enemy.text = target_enemy.ToString ();
						player.transform.position = new Vector3 (PlayerPoints [3].transform.position.x, 
	                                        PlayerPoints [3].transform.position.y, PlayerPoints [3].transform.position.z);
						player_hourse.transform.position = new Vector3 (PlayerPoints [3].transform.position.x, 
	                                        PlayerPoints [3].transform.position.y, PlayerPoints [3].transform.position.z);						
				} else if (PlayerPrefs.GetInt ("Levelup") == 4) {
						target_enemy = 10;
						Total_Enemy.text = target_enemy.ToString ();
						player.transform.position = new Vector3 (PlayerPoints [4].transform.position.x, 
	                                        PlayerPoints [4].transform.position.y, PlayerPoints [4].transform.position.z);
						player_hourse.transform.position = new Vector3 (PlayerPoints [4].transform.position.x, 
	                                        PlayerPoints [4].transform.position.y, PlayerPoints [4].transform.position.z);							
				} else if (PlayerPrefs.GetInt ("Levelup") == 5) {
						target_enemy = 10;
						Total_Enemy.text = target_enemy.ToString ();
						player.transform.position = new Vector3 (PlayerPoints [5].transform.position.x, 
	                                        PlayerPoints [5].transform.position.y, PlayerPoints [5].transform.position.z);
						player_hourse.transform.position = new Vector3 (PlayerPoints [5].transform.position.x, 
	                                        PlayerPoints [5].transform.position.y, PlayerPoints [5].transform.position.z);						
				} else if (PlayerPrefs.GetInt ("Levelup") == 6) {
		Debug.Log("Playerposition"+ PlayerPrefs.GetInt("Levelup"));

						target_enemy = 10;
						Total_Enemy.text = target_enemy.ToString ();
						player.transform.position = new Vector3 (PlayerPoints [6].transform.position.x, 
	                                        PlayerPoints [6].transform.position.y, PlayerPoints [6].transform.position.z);
						player_hourse.transform.position = new Vector3 (PlayerPoints [6].transform.position.x, 
	                                        PlayerPoints [6].transform.position.y, PlayerPoints [6].transform.position.z);						
				} else if (PlayerPrefs.GetInt ("Levelup") == 7) {
						target_enemy = 10;
						Total_Enemy.text = target_enemy.ToString ();
						player.transform.position = new Vector3 (PlayerPoints [7].transform.position.x, 
	                                        PlayerPoints [7].transform.position.y, PlayerPoints [7].transform.position.z);
						player_hourse.transform.position = new Vector3 (PlayerPoints [7].transform.position.x, 
	                                        PlayerPoints [7].transform.position.y, PlayerPoints [7].transform.position.z);						
				} else if (PlayerPrefs.GetInt ("Levelup") == 8) {
						target_enemy = 13;
						Total_Enemy.text = target_enemy.ToString ();
						player.transform.position = new Vector3 (PlayerPoints [7].transform.position.x, 
	                                        PlayerPoints [7].transform.position.y, PlayerPoints [7].transform.position.z);
						player_hourse.transform.position = new Vector3 (PlayerPoints [7].transform.position.x, 
	                                        PlayerPoints [7].transform.position.y, PlayerPoints [7].transform.position.z);							
				}
				// Shows the current health, so the label is correct before the first hit.
				player_health.text = health.ToString ();
		}

	public void ObjectiveText(){

		// The text changes only in the GamePlay scene. A Levelup outside 0–8 leaves the text that
		// Start read from the saved Objective.
		if(Application.loadedLevelName == "GamePlay"){
			if(PlayerPrefs.GetInt("Levelup") == 0){
				objectiveText.text = "Hunt 5 Stags to complete";
			}else if(PlayerPrefs.GetInt("Levelup") == 1){
				objectiveText.text = "Hunt 7 Stags to complete";
			}else if(PlayerPrefs.GetInt("Levelup") == 2){
				objectiveText.text = "Hunt 7 Stags to complete";
			}else if(PlayerPrefs.GetInt("Levelup") == 3){
				objectiveText.text = "Hunt 7 Stags to complete";
			}else if(PlayerPrefs.GetInt("Levelup") == 4){
				objectiveText.text = "Hunt 10 Stags to complete";
			}else if(PlayerPrefs.GetInt("Levelup") == 5){
				objectiveText.text = "Hunt 10 Stags to complete";
			}else if(PlayerPrefs.GetInt("Levelup") == 6){
				objectiveText.text = "Hunt 10 Stags to complete";
			}else if(PlayerPrefs.GetInt("Levelup") == 7){
				objectiveText.text = "Hunt 10 Stags to complete";
			}else if(PlayerPrefs.GetInt("Levelup") == 8){
				objectiveText.text = "Hunt 13 Stags to complete";
			}
		}
	}

	/// <summary>
	/// Pauses time, then shows the first interstitial that reports ready, trying the providers in a
	/// fixed order. If none is ready, the final branch calls ShowInterstitial on the Admob object
	/// without checking.
	/// </summary>
	private void Ads(){
		Time.timeScale = 0;
		if(Advertisement.IsReady()){
			Advertisement.Show();
		}else if (AppLovin.HasPreloadedInterstitial()){
			AppLovin.ShowInterstitial();
		}else if (Heyzap.HZInterstitialAd.IsAvailable()){
			Heyzap.HZInterstitialAd.Show();
		}else if(Chartboost.isInitialized()){
			Chartboost.showInterstitial(CBLocation.HomeScreen);
		}else{
			GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();
		}
	}
}
