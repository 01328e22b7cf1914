/*
 * Counts fire and Enter presses in the PlayerPrefs key adCount and shows a Chartboost interstitial
 * once the count exceeds adLimit.
 */
using UnityEngine;
using ChartboostSDK;

public class cbAdObject : MonoBehaviour {
	public int adLimit = 100;

	void  Start (){
		if(!PlayerPrefs.HasKey("adCount")){
			PlayerPrefs.SetInt("adCount",1);
		}
	}
	void Update () {
		if(Input.GetButtonUp("Fire1") || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter) ){
			PlayerPrefs.SetInt("adCount",PlayerPrefs.GetInt("adCount")+1);
			// With adLimit 100, the press raising the count to 101 shows the ad and resets it to
			// 0.
			if( PlayerPrefs.GetInt("adCount") > adLimit ){
				Chartboost.showInterstitial( CBLocation.Default );
				PlayerPrefs.SetInt("adCount",0);
			}
		}
	}
}
