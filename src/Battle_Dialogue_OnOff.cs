/*
 * Toggles the CombatDialogue player preference between 1 (on) and 0 (off) on each click and shows
 * the state in the attached GUIText; a missing key is first created as 1.
 */
using UnityEngine;

public class Battle_Dialogue_OnOff : MonoBehaviour {
	
	int isOn = 1;
	
	// Use this for initialization
	void Start () {
		if(!PlayerPrefs.HasKey("CombatDialogue"))PlayerPrefs.SetInt("CombatDialogue",1);
		isOn = PlayerPrefs.GetInt("CombatDialogue");
		if(isOn == 1){
			guiText.text = "Combat Dialogue: On";
		}else{
			guiText.text = "Combat Dialogue: Off";
		}
	}
	
	void OnMouseDown(){
		if (isOn == 1){
			PlayerPrefs.SetInt("CombatDialogue", 0);
			isOn = 0;
			guiText.text = "Combat Dialogue: Off";
		}else{
			PlayerPrefs.SetInt("CombatDialogue", 1);
			isOn = 1;
			guiText.text = "Combat Dialogue: On";
		}
	}
	
}
