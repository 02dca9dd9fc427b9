/*
 * Drives the level-select screen. A level button is enabled when its numeric name is below the
 * saved Level. Choosing a level stores it as Levelup and shows its objective. Next then saves that
 * text under Objective, which GameManagerS.Start reads, and loads GamePlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelComplete : MonoBehaviour {

	public int num;

	public AudioSource btnSound;

	private Button myButton;

	public bl_SceneLoader loading;

	public string[] LevelsObjectives;

	public Text ObjectiveText;

	public static string objective;

	public Button NextBtnn;

	void Awake(){
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);

		if (gameObject.GetComponent<Button>()) {

			myButton = GetComponent<Button> ();
			// int.Parse throws a FormatException if the Button's name is not an integer.
			num = int.Parse (myButton.name);
				}
	}

	// Use this for initialization
	void Start () {
		// Next stays disabled until BtnControl records a level, so it cannot be pressed before a
		// choice is made.
		NextBtnn.interactable = false;
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().RequestInterstitial();
		GameObject.Find("Admob").GetComponent<GoogleMobileAdsDemoScript>().ShowInterstitial();

		if (myButton) {
						if (num < PlayerPrefs.GetInt ("Level")) {
								myButton.interactable = true;	
						} else {
								myButton.interactable = false;		
						}
				}
	}
	
	// Update is called once per frame
	void Update () {

	}


	public void BtnControl(int level)
	{
		if(PlayerPrefs.GetInt("sound") == 1){
			btnSound.Play();
		}
		PlayerPrefs.SetInt("Levelup",level);
		// level indexes LevelsObjectives directly, so the array needs an entry for every level a
		// button passes.
		ObjectiveText.text = LevelsObjectives[level];
		NextBtnn.interactable = true;
		NextBtnn.gameObject.GetComponent<Animator>().enabled = true;
	}


	public void NextBtn(){
		PlayerPrefs.SetString("Objective",ObjectiveText.text);
		loading.LoadLevel("GamePlay");
	}

	public void BtnBack(string btnback){

		if(PlayerPrefs.GetInt("sound") == 1){
			btnSound.Play();
		}
		if (btnback == "back") {
			Application.LoadLevel(0);
		}
	}
}
