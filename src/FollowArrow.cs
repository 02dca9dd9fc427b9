using UnityEngine;

public class FollowArrow : MonoBehaviour {

	public GameObject Camera;
	public GameObject FPSCamera;
	public Transform quiver ;
	// Use this for initialization
	void Start () {
		Camera.SetActive(false);
		FPSCamera.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only turns the follow camera on; FPSCamera is left as it is.
	/// </summary>
	public void FollowCamera()
	{
		Camera.SetActive (true);
	}

	public void UnFollow()
	{
		Camera.SetActive(false);
		// The camera is parked at quiver so the next follow starts from there.
		Camera.transform.position = quiver.transform.position;
	}
}
