/*
 * Continue button after a won battle. It awards credits for the current battle, raises that
 * battle's difficulty up to 8, counts the win, then shows an interstitial and loads Chapter 1. It
 * needs the persistent object named "CombatStateManager" with currentLevel already set.
 */
using UnityEngine;

public class battleCont : MonoBehaviour {
	private CombatStateManager combatState;
	// Use this for initialization
	void Start () {
        guiText.fontSize = Screen.width / 38;
        combatState = GameObject.Find ("CombatStateManager").GetComponent<CombatStateManager> ();		
	}
	
	// Update is called once per frame
	void Update () {

	}

    void OnMouseDown() {
		// This flag tells the chapter scene the battle has been left; Enemy clears it when a
		// battle starts.
		PlayerPrefs.SetInt("continue", 1);
        // A player with no stored credits starts from 1000 before the reward is added.
        if (PlayerPrefs.HasKey("credits") == false) {
            PlayerPrefs.SetInt("credits", 1000);
        }
        
        // For example, winning a difficulty 3 battle adds 1500, so a first win takes 1000 to 2500.
        PlayerPrefs.SetInt("credits", PlayerPrefs.GetInt("credits") + (500 * combatState.difficulties[combatState.currentLevel])); //Each combat is worth 500 credits per difficulty level

        //If the difficulty is lower than 8 (very easy -> super hard difficulties are hardcoded from 1 -> 8)
        if (combatState.difficulties[combatState.currentLevel] < 8)
        {
            combatState.difficulties[combatState.currentLevel] = combatState.difficulties[combatState.currentLevel] + 1; //increase difficulty after completing it
            combatState.SaveState();
        }
        if (PlayerPrefs.HasKey("battleScore")) {
            PlayerPrefs.SetInt("battleScore", PlayerPrefs.GetInt("battleScore") + 1);
        }
        else {
            PlayerPrefs.SetInt("battleScore", 1);
        }
        // Time.timeScale is global and survives scene loads, so it is reset to 1 before leaving.
        Time.timeScale = 1;
        ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
        Application.LoadLevel ("Chapter 1");
	}
}
