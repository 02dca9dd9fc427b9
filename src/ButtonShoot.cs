/*
 * Handles the on-screen attack button: it fires gun 0 or gun 1 depending on whether target
 * shooting is on, and marks the Player as shooting for half a second. On Start it disables one of
 * two CharacterControllers, depending on which control object exists in the scene.
 */
using UnityEngine;
using System.Collections;

public class ButtonShoot : MonoBehaviour {

	public GameObject archer;
	public GameObject joystick;
	public Gun[] CurrentGun;
	public CharacterController[] controller;

	public SwitchPlayerState Switing;

	// Use this for initialization
	void Start () {

		if (GameObject.Find("HorseControll")) {
						// Only one is disabled; humanControll is checked only when HorseControll
						// is absent.
						controller[0].enabled = false;
				} else if (GameObject.Find("humanControll")) {
						controller[1].enabled = false;
				}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ApplyDamage(int damage)
	{
		// Do Something then the archerer is attacked.
		Debug.Log(damage);
	}

	public void BtnControl(string status)
	{

		if (status == "attack") {
			if(!Switing.IsShootOnTarget ){
			CurrentGun[0].Shoot();
			}else if(Switing.IsShootOnTarget ){

		CurrentGun[1].Shoot();
			}
			GameObject.Find("Player").SendMessage("shooting",true);
			// Each press schedules its own reset, so a second press within 0.5 s is cleared by the
			// first press's timer.
			StartCoroutine(shooting_false());
		}
	}

	IEnumerator shooting_false(){
		yield return new WaitForSeconds(0.5f);
		GameObject.Find("Player").SendMessage("shooting",false);
	}
}
