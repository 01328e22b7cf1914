/*
 * Quit button: leaves the battle without any reward. It sets the continue flag, moves the stored
 * lineNumber on by one unless from_menu is 1, resets time scale, shows an interstitial and loads
 * Chapter 1.
 */
using UnityEngine;

public class battleQuit : MonoBehaviour {

	// Use this for initialization
	void Start () {
        guiText.fontSize = Screen.width / 38;
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnMouseDown() {
		PlayerPrefs.SetInt("continue", 1);
        if(PlayerPrefs.GetInt("from_menu") != 1)
            PlayerPrefs.SetInt("lineNumber", PlayerPrefs.GetInt("lineNumber") + 1); //skips the end of the battle

        Time.timeScale = 1;
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        Application.LoadLevel ("Chapter 1");
	}
}
