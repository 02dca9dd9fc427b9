/*
 * Counts down a per-level time limit and shows it as minutes, seconds and a fast-running
 * hundredths counter. When the time reaches zero, it tells the GameManager object once that the
 * game is over.
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour {

    public Text myTime;
    public float timeLeft;

    public bool isTimeUp = false;
    private float milliSeconds;

	// Use this for initialization
	void Start () {
        isTimeUp = false;
        // The saved "Levelup" value picks the starting time. For example, 0 gives 97 seconds, 1 to
        // 3 give 119, 4 to 7 give 170 and 8 gives 221. Any other value keeps the timeLeft set in
        // the inspector.
        if (PlayerPrefs.GetInt("Levelup") == 0)
        {
            timeLeft = 97f;
        }
        else if(PlayerPrefs.GetInt("Levelup")==1){
		timeLeft = 119f;
	}

        if (PlayerPrefs.GetInt("Levelup") == 2)
        {
		timeLeft = 119f;
        } if (PlayerPrefs.GetInt("Levelup") == 3)
        {
		timeLeft = 119f;
        }
        if (PlayerPrefs.GetInt("Levelup") == 4)
        {
		timeLeft = 170f;
        }
        if (PlayerPrefs.GetInt("Levelup") == 5)
        {
		timeLeft = 170f;
        }
        if (PlayerPrefs.GetInt("Levelup") == 6)
        {
		timeLeft = 170f;
        }
        if (PlayerPrefs.GetInt("Levelup") == 7)
        {
		timeLeft = 170f;
        }
        if (PlayerPrefs.GetInt("Levelup") == 8)
        {
		timeLeft = 221f;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (timeLeft > 0)
        {
            timeLeft -= Time.deltaTime;
            // For example, timeLeft 97.4 gives minutes 1 and seconds floor(97.4 - 60) = 37.
            float minutes = Mathf.Floor(timeLeft / 60);
            float seconds = Mathf.Floor(timeLeft - (minutes * 60));
            // This counter does not come from timeLeft. It rises by 100 per second and drops back
            // to 0 once it passes 99, so it only gives a running hundredths display.
            milliSeconds += Time.deltaTime * 100;
            if (milliSeconds > 99)
            {
                milliSeconds = 0;
            }
            myTime.text = string.Format("{00:00}:{01:00}:{02:00}", minutes, seconds,milliSeconds);    
        }
        else if(timeLeft <= 0 && isTimeUp == false)
        {
            myTime.text = "Time's UP";
            GameObject.Find("GameManager").SendMessage("TimerGameOver");
            isTimeUp = true;
        }

      
	}
}
