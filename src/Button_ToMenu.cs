/*
 * Returns from the story to the menu. On click it beeps, moves the Textarea's currentLine back by
 * one and hides its texture. After 0.3 seconds it calls returnMenu on the same Textarea.
 */
using UnityEngine;
using System.Collections;

public class Button_ToMenu : MonoBehaviour {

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
		GameObject.Find("Text").GetComponent<Textarea>().currentLine--;
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.0f);
		StartCoroutine("action");
	}
	
	void fadeEffect() {
		// The 0.5 threshold stops the fade near half opacity. For example, alpha 0.49 plus a 0.016
		// step gives 0.506, and then it stays there.
		if(guiTexture.color.a <= 0.5) {
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a + Time.deltaTime);
		}
	}
	
	private IEnumerator action() {
		yield return new WaitForSeconds(.3f);
		GameObject.Find("Text").GetComponent<Textarea>().returnMenu();
	}
}
