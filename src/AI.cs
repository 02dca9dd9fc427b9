/*
 * Moves an animal along a loop of waypoints and keeps it on the terrain surface. When the player
 * is close and aiming, it switches its target to the player and chases or attacks. Start must run
 * before Update because it sets targetobj from Points[0] and finds the SwitchPlayerState
 * component. Update calls Start again to restart the loop after the last waypoint.
 */
using UnityEngine;

public class AI : MonoBehaviour {

	public float moveSpeed = 3;
	public int rotationSpeed = 120;
	public float range = 100;
	public float range2 = 100;
	float next;
	public Transform myTransform;
	Transform targetobj;
	public float stop;
	public  GameObject[] Points;
	public GameObject currentPoint;
	public float deerSpeed;
	/// <summary>
	/// Index into Points of the current waypoint. During a chase it is set to the last index, so
	/// reaching the target makes the loop restart at Points[0].
	/// </summary>
	int index;
	public float enemyStopingDistance = 9.8f;
	public bool inPlayerInRange;
	public bool isFound;

	/// <summary>
	/// Last waypoint index reached on patrol; the player-absent case reads it to return to that
	/// waypoint.
	/// </summary>
	public int tempIndex;

	public SwitchPlayerState SwitchPlayer;


	void Start () {
		
		myTransform = transform;
		index = 0;
		currentPoint = Points[index];
		targetobj = currentPoint.transform;

		SwitchPlayer = GameObject.FindWithTag("PlayerState").GetComponent<SwitchPlayerState>();
	
	}
	
	// Update is called once per frame
	void Update () {
		//terrain height value

		Vector3 pos = transform.position;
		// SampleHeight is measured from the terrain's origin, so the terrain's own y is added to
		// get a world height.
		pos.y = Terrain.activeTerrain.SampleHeight(transform.position) + Terrain.activeTerrain.transform.position.y;
		transform.position = pos;

		float distance  = Vector3.Distance (myTransform.position,targetobj.position);
		float distance2  = Vector3.Distance(myTransform.position,GameObject.FindWithTag("Player").transform.position);

		// Slerp clamps its factor to 1, so with rotationSpeed 120 any frame longer than about 8 ms
		// (120 × 0.0083 ≈ 1) turns the animal fully at once. With the default range and range2
		// both 100, this case matches only at exactly 100.
		if (distance <= range2 && distance >= range) {
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation,
			                                         Quaternion.LookRotation (targetobj.position - myTransform.position),
			                                         rotationSpeed * Time.deltaTime);
			
		} else if (distance <= range && distance > stop && !isFound) {
			myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (targetobj.position - myTransform.position),
		                                         rotationSpeed * Time.deltaTime);
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
			
		} else if (distance  <= stop && !isFound ){

			if (index < Points.Length - 1) {
				index++;
				tempIndex = index;
				currentPoint = Points [index];
				targetobj = currentPoint.transform;
				myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (targetobj.position - myTransform.position),
				                                         rotationSpeed * Time.deltaTime);

			} else {
				
				index = 0;
				tempIndex = index;
				Start ();
			}

		} 

		// A chase needs the player within enemyStopingDistance (9.8 by default) and IsOnAim;
		// otherwise isFound is cleared at the end.
		if (distance2 < enemyStopingDistance && SwitchPlayer.IsOnAim) {
			if (GameObject.Find ("Third Person Control (Green)")) {
				inPlayerInRange = true;
				index = Points.Length-1;

				currentPoint = GameObject.FindWithTag("Player");
				targetobj = currentPoint.transform;
				if (distance2 < 2) {

					if(gameObject.tag == "Animal"){
					GetComponent<Animation>().clip= GetComponent<Animation> ()["hornAttack1"].clip;

						GetComponent<Animation>().CrossFade("hornAttack1",0.2f,PlayMode.StopAll );

					}else if(gameObject.tag == "Hippo"){
						GetComponent<Animation>().clip= GetComponent<Animation> ()["bite"].clip;
						GetComponent<Animation>().CrossFade("bite",0.2f,PlayMode.StopAll);
					}

					// Damage is sent only on the frame isFound turns true, so staying within 2
					// units deals 7 once instead of every frame.
					if (!isFound)
						GameObject.Find("GameManager").SendMessage("CalculatePlayerHealth",7f);
					isFound = true;
					
				} else{
					moveSpeed = 4;
					GetComponent<Animation>().clip = GetComponent<Animation>()["run"].clip;
					GetComponent<Animation>().CrossFade("run",0.2f,PlayMode.StopAll);
					isFound = false;
					return;
				}

			} else {
				// If the named object is absent, the animal walks at speed 1 back toward the
				// waypoint saved in tempIndex.
				GetComponent<Animation> ().Play ("walk");
				moveSpeed = 1;
				inPlayerInRange = false;
				index = tempIndex;
				currentPoint = Points [index];
				targetobj = currentPoint.transform;
				myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
				myTransform.rotation = Quaternion.Slerp (myTransform.rotation, Quaternion.LookRotation (targetobj.position - myTransform.position),
					rotationSpeed * Time.deltaTime);
				isFound = false;
			}
		} else {
			isFound = false;
		}

		}
			
	}
