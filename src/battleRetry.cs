/*
 * Retry button: resets time scale, shows an interstitial, sets CombatDialogue to 0 and reloads the
 * current scene to restart the battle.
 */
using UnityEngine;

public class battleRetry : MonoBehaviour {

	// Use this for initialization
	void Start () {
        guiText.fontSize = Screen.width / 38;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnMouseDown() {
        Time.timeScale = 1;
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        PlayerPrefs.SetInt("CombatDialogue", 0);
        Application.LoadLevel(Application.loadedLevel);
    }
}
