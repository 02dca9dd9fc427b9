/*
 * Drives the scripted ride at the start of a level. While the AI rider is shown and the player
 * object, HUD and timer are hidden, this object follows the Points waypoints across the terrain.
 * Update moves the waypoint index forward. Reaching the last point starts one dismount and a
 * three-second Delay that swaps in the player, and SkipButton makes the same swap at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class PlayerAI : MonoBehaviour {
	public float moveSpeed = 3f;
	public int rotationSpeed = 120;
	public float range = 100f;
	public float range2 = 100f;
	public float enemyStopingDistance = 9.8f;

	private float next;
	private Transform targetobj;
	public float stop;
	public Transform myTransform;
	public Transform myTransformArcher;
	public GameObject[] Points;
	public GameObject currentPoint;
	public float deerSpeed;
	private int index;
	public bool inPlayerInRange;
	private bool is_off;
	public bool isFound;
	public int tempIndex;

	public GameObject Player;
	public GameObject AiPlayer;
	public GameObject GUI;
	public GameObject Hint;
	public GameObject Timer;

	void Start()
	{
		// The "sound" key is shared with UIController's toggles, where 1 means on.
		if (PlayerPrefs.GetInt("sound") == 1) 
		{
			gameObject.GetComponent<AudioSource>().Play();
		}
		Player.SetActive(false);
		AiPlayer.SetActive(true);
		GUI.SetActive(false);
		Timer.SetActive(false);
		myTransform = gameObject.transform;
		index = 0;
		// Points must hold at least one element or this indexing throws.
		currentPoint =Points[index];
		targetobj = currentPoint.transform;
		Hint.SetActive(true);
		is_off = false;
	}

	void Update()
	{
		Vector3 pos = transform.position; 
		// Keeps the object on the ground each frame by setting its height to the terrain sample
		// plus the terrain's own y offset.
		pos.y = Terrain.activeTerrain.SampleHeight(transform.position) + Terrain.activeTerrain.transform.position.y; 
		transform.position = pos; 

		float distanceToWaypoint = Vector3.Distance(myTransform.position, targetobj.position);
		float distanceEnemyToPlayer = Vector3.Distance(myTransform.position, GameObject.FindWithTag("Player").transform.position);

		// Distances fall into bands. Between range and range2 the object only turns; inside range
		// and beyond stop it turns and moves; within stop it advances. With both range fields at
		// their default of 100, the first band only matches at exactly 100, and beyond range2
		// nothing happens.
		if (distanceToWaypoint <= range2 && distanceToWaypoint >= range)
		{
			// Slerp clamps its t to 1, so with rotationSpeed 120 and a 0.02 s frame (t = 2.4) the
			// turn completes in a single frame.
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);


		}
		else if ( distanceToWaypoint <= range && distanceToWaypoint > stop && !isFound)
		{
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);

			// At moveSpeed 3 and a 0.02 s frame this moves 0.06 units along the facing direction.
			myTransform.position += myTransform.forward * moveSpeed * Time.deltaTime;
		}
		else if (distanceToWaypoint <= stop)
		{
			//  looping
			if (index < Points.Length - 1)
			{
				index++;
				tempIndex = index;
				currentPoint = Points[index];
				targetobj = currentPoint.transform;
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(targetobj.position - myTransform.position), rotationSpeed * Time.deltaTime);
			}
			else
			{
				myTransform.GetComponent<Animation>().Play("horseIdle");
				gameObject.GetComponent<AudioSource>().Stop();
				// This branch runs on every frame spent at the last point, so is_off makes the
				// dismount animation and the delayed swap start only once.
				if (!is_off) {
					is_off = true;
					myTransformArcher.GetComponent<Animation>().wrapMode = WrapMode.Once;
					myTransformArcher.GetComponent<Animation>().Play("archerHorseGetOff");
					Wait();
				}

			}

		}

	}

	public void Wait()
	{
		StartCoroutine(Delay());	
	}

	IEnumerator Delay()
	{
		yield return new WaitForSeconds(3f);
		Hint.SetActive(false);
		Player.SetActive(true);
		GUI.SetActive(true);
		AiPlayer.SetActive(false);
		Timer.SetActive(true);
	}

	public void SkipButton(){
		Hint.SetActive(false);
		Player.SetActive(true);
		GUI.SetActive(true);
		AiPlayer.SetActive(false);
		Timer.SetActive(true);
	}
}
