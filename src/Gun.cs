/*
 * Flies one arrow at a time. Shoot clones the arrow template at the gun's pose and turns on the
 * follow camera. Update moves the copy forward, destroys the first Animal-tagged object within
 * hitDistance, sends GameManager an EnemyCount of 1, and ends the flight after range units.
 */
using UnityEngine;

public class Gun : MonoBehaviour {

	public GameObject arrow;
	public FollowArrow followArrow;
	public float arrowSpeed = 30f;
	public float range = 40f;
	public float hitDistance = 1.5f;

	GameObject flyingArrow;
	float flown;

	//launches a copy of the arrow along the gun's facing, with the action camera behind it
	public void Shoot () {
		// A Shoot while an arrow is flying is ignored.
		if (flyingArrow) {
			return;
		}
		flyingArrow = Instantiate (arrow, transform.position, transform.rotation);
		flyingArrow.SetActive (true);
		flown = 0;
		followArrow.FollowCamera ();
		followArrow.Camera.GetComponent<CameraScript> ().assignTransform ();
	}

	// Update is called once per frame
	void Update () {
		if (!flyingArrow) {
			return;
		}
		flyingArrow.transform.position += flyingArrow.transform.forward * arrowSpeed * Time.deltaTime;
		flown += arrowSpeed * Time.deltaTime;

		foreach (GameObject stag in GameObject.FindGameObjectsWithTag ("Animal")) {
			if (Vector3.Distance (flyingArrow.transform.position, stag.transform.position) < hitDistance) {
				Destroy (stag);
				GameObject.Find ("GameManager").SendMessage ("EnemyCount", 1);
				// Ends the flight on this frame. At 30 units a second, a miss lasts 40 / 30, about
				// 1.3 seconds.
				flown = range;
				break;
			}
		}

		if (flown >= range) {
			Destroy (flyingArrow);
			followArrow.UnFollow ();
		}
	}
}
