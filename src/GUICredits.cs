using UnityEngine;
using System.Collections;

public class GUICredits : MonoBehaviour {

	/*
	  Update the credits value on the GUI slowly,
	  Providing a visual cue that the player is spending their credits.
	 */
	public IEnumerator UpdateCredits(int creds) {
		for(int i = 0; i <= creds; i+=1) {
			yield return new WaitForSeconds(0.1f);
			guiText.text = i.ToString("n0") + "c";
		}
	}
	
}
