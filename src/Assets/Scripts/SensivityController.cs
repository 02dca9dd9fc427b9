using UnityEngine;
using UnityEngine.UI;

public class SensivityController : MonoBehaviour {
    public Slider sensivity_slider;
    public GameObject setting_panel;


	// Use this for initialization
	void Start () {
        sensivity_slider.value = PlayerPrefs.GetFloat("sensivity");
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    public void SliderControll()
    {
        PlayerPrefs.SetFloat("sensivity", sensivity_slider.value);
       
    }

    public void BtnOk()
    {
        setting_panel.SetActive(false);
    }
}
