/*
 * Pulses this object's CanvasGroup alpha between 0.3 and 0.9 by alphaIncValue per frame, reversing
 * at each bound.
 */
using UnityEngine;

public class AlphaController : MonoBehaviour {

	public bool isInc;
	/// <summary>
	/// The step is per frame, not scaled by frame time; if alpha starts outside 0.3–0.9, neither
	/// branch runs and alpha stays where it is.
	/// </summary>
	public float alphaIncValue;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (GetComponent<CanvasGroup>().alpha <=0.9 &&
						GetComponent<CanvasGroup>().alpha >=0.3 && 
						isInc) {
						GetComponent<CanvasGroup>().alpha += alphaIncValue;
				if(GetComponent<CanvasGroup>().alpha >= 0.9f){
					GetComponent<CanvasGroup>().alpha = 0.9f;
					isInc = false;				
				}			
			}

			if (GetComponent<CanvasGroup>().alpha <= 0.9f &&
						GetComponent<CanvasGroup>().alpha >= 0.3f &&
						!isInc) //dec
						{
						GetComponent<CanvasGroup>().alpha -= alphaIncValue;
				if(GetComponent<CanvasGroup>().alpha <= 0.3){
					GetComponent<CanvasGroup>().alpha = 0.3f;
					isInc = true;		
				}			
			}
	}
}
