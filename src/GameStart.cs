/*
 * Shows the level object whose index is saved under Levelup, then asks GameManager to place the
 * player. ChangeLevel swaps levels and sends playerPosition, then calls Start, which sends it
 * again when the saved value is 0–8.
 */
using UnityEngine;

public class GameStart : MonoBehaviour {

	public GameObject[] Levels;
	// Use this for initialization
	void Awake(){

		// GetInt returns 0 for an unset key, so a first run shows Levels[0]; the saved index must
		// lie within Levels.
		Levels [PlayerPrefs.GetInt ("Levelup")].SetActive (true);

		
	}

	void Start () {

		if (PlayerPrefs.GetInt ("Levelup") == 0) {
						GameObject.Find ("GameManager").SendMessage ("playerPosition");
				} else if (PlayerPrefs.GetInt ("Levelup") == 1) {
						GameObject.Find ("GameManager").SendMessage ("playerPosition");
				} else if (PlayerPrefs.GetInt ("Levelup") == 2) {
						GameObject.Find ("GameManager").SendMessage ("playerPosition");
				} else if (PlayerPrefs.GetInt ("Levelup") == 3) {
						GameObject.Find ("GameManager").SendMessage ("playerPosition");
				} else if (PlayerPrefs.GetInt ("Levelup") == 4) {
						GameObject.Find ("GameManager").SendMessage ("playerPosition");
				} else if (PlayerPrefs.GetInt ("Levelup") == 5) {
						GameObject.Find ("GameManager").SendMessage ("playerPosition");
				} else if (PlayerPrefs.GetInt ("Levelup") == 6) {
						GameObject.Find ("GameManager").SendMessage ("playerPosition");
				} else if (PlayerPrefs.GetInt ("Levelup") == 7) {
						GameObject.Find ("GameManager").SendMessage ("playerPosition");
				} else if (PlayerPrefs.GetInt ("Levelup") == 8) {
						GameObject.Find ("GameManager").SendMessage ("playerPosition");
				} 
	}
	
	public void ChangeLevel(int level){
		// level must be at least 1: ChangeLevel(3) hides Levels[2] and shows Levels[3], leaving
		// the saved preference unchanged.
		Levels [level - 1].SetActive (false);
		Levels [level].SetActive (true);

		GameObject.Find ("GameManager").SendMessage ("playerPosition");
		Start ();
	}
}
