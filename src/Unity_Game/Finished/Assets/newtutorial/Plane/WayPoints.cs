/*
 * Flies an object around a loop of waypoints at a fixed speed. An object tagged EnemyJet also has
 * its audio turned on or off from the saved "sound" setting.
 */
using UnityEngine;

public class WayPoints : MonoBehaviour 
{
	public GameObject [] wayPoints;
	Transform thisTransform;
	public float Stop;
	int wayPointIndex;
	public float rotationSpeed;
	public int speed = 10 ;

	void Start()
	{
		thisTransform = transform;
	}

	void Update()
	{
        // Only "sound" values 1 and 0 change the AudioSource. Any other value leaves it as it is.
        if (PlayerPrefs.GetInt("sound") == 1 && this.gameObject.tag== "EnemyJet")
		{
			this.gameObject.GetComponent<AudioSource>().enabled = true;
		}
        else if (PlayerPrefs.GetInt("sound") == 0 && this.gameObject.tag== "EnemyJet")
		{
			this.gameObject.GetComponent<AudioSource>().enabled = false;
		}

        float distanceToWaypoint = Vector3.Distance(thisTransform.position, wayPoints[wayPointIndex].transform.position);
		// Stop is the arrival radius. Once the object is closer than Stop, it targets the next
		// waypoint, and after the last one it goes back to index 0, so the path loops.
		if (distanceToWaypoint < Stop) 
		{
			if (wayPointIndex < wayPoints.Length - 1) 
			{
				wayPointIndex++;
			}
			else
			{
				wayPointIndex = 0;
			}
			thisTransform.LookAt(wayPoints[wayPointIndex].transform.position);
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.LookRotation(wayPoints[wayPointIndex].transform.position - thisTransform.position),rotationSpeed * Time.deltaTime * -2000);
			// Both branches then face the current target and move forward speed units per second.
			thisTransform.position += thisTransform.forward * speed * Time.deltaTime;
		} 
		else 
		{
			thisTransform.LookAt(wayPoints[wayPointIndex].transform.position);
			thisTransform.rotation = Quaternion.Slerp(thisTransform.rotation, Quaternion.LookRotation(wayPoints[wayPointIndex].transform.position - thisTransform.position),rotationSpeed * Time.deltaTime * -2000);
			thisTransform.position += thisTransform.forward * speed * Time.deltaTime;
		}
	}
}
