/*
 * Starts a new game for the selected book. On click it beeps, hides its texture and resets the
 * progress prefs: line number, battle score and total, and red screen. It also clears the stored
 * background, music, character and mini-scene keys, and 0.3 seconds later initializes the Textarea
 * on "Text".
 */
using UnityEngine;
using System.Collections;

public class Button_New : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		fadeEffect();
	}
	
	void OnMouseDown() {
		
		MainSoundEffectsHelper sfx = GameObject.Find("Sounds").GetComponent<MainSoundEffectsHelper>();
		sfx.Invoke("beep", 0);
		
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.0f);
		PlayerPrefs.SetInt("RedScreen", 0);
		PlayerPrefs.SetInt("lineNumber", 0);
		PlayerPrefs.SetInt("battleScore", 0);
		PlayerPrefs.SetInt("battleTotal", 0);
		// Making "currentBook" equal "book" is the condition Button_Continue checks before it
		// allows continuing.
		PlayerPrefs.SetInt("currentBook", PlayerPrefs.GetInt("book"));
		PlayerPrefs.DeleteKey("currentBG");
		PlayerPrefs.DeleteKey("currentBGM");
		PlayerPrefs.DeleteKey("LoadChar");
		PlayerPrefs.DeleteKey("LoadCharLg");
		PlayerPrefs.DeleteKey("MiniScene");
		StartCoroutine("startNew");

	}
	
	private IEnumerator startNew() {
		yield return new WaitForSeconds(.3f);
		GameObject.Find("Text").GetComponent<Textarea>().Initialize();	
	}
	
	void fadeEffect() {
		if(guiTexture.color.a <= 1) {
			// Alpha rises by the frame time, so the fade-in takes about one second.
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a + Time.deltaTime);
		}
	}
}
