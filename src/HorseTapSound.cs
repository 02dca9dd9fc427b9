using UnityEngine;
using System.Collections;

public class HorseTapSound : MonoBehaviour {

	// Use this for initialization
	void Start () {

		if(PlayerPrefs.GetInt("sound") == 1){
			gameObject.GetComponent<AudioSource>().Play();
			StartCoroutine(stopSound());
	}
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator stopSound(){
		yield return new WaitForSeconds(6f);
		gameObject.GetComponent<AudioSource>().Stop();
	}
}
