using UnityEngine;
using System.Collections;

public class BackButton : Buttonable {
	/********************************
	This class is designed to allow
	back navigation without using the phone's "back" function
	
	The loadLevel property should contain the scene to load.
	*/
	
	public string loadLevel;
	
	public override void OnMouseDown() {
		UpgradeSoundHelper.Instance.Beep();
		if(guiTexture) {
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.0f);
		}
		StartCoroutine("fadeThenLoad");
	}
	
	private IEnumerator fadeThenLoad() {
		yield return new WaitForSeconds(.15f);
		if(PlayerPrefs.GetInt("from_menu")==1){
			PlayerPrefs.SetInt("from_upgrade", 0);
			PlayerPrefs.SetInt("continue", 0);
		}
		else{
			PlayerPrefs.SetInt("from_upgrade", 1);
		}
		Application.LoadLevel(loadLevel);
	}
}
