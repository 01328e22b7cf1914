/*
 * A button that fades its GUITexture up to about half opacity. On click it plays a beep, hides
 * itself and, 0.3 seconds later, opens or closes the Textarea backlog depending on the reader's
 * canRead flag.
 */
using UnityEngine;
using System.Collections;

public class Button_Backlog : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		fadeEffect();
	}

	void OnMouseDown(){
		MainSoundEffectsHelper sfx = GameObject.Find("Sounds").GetComponent<MainSoundEffectsHelper>();
		sfx.Invoke("beep",0);
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0f);
		StartCoroutine("action");
	}
	
	void fadeEffect(){
		// Alpha grows by the frame time while it is at or below 0.5, so it stops just past 0.5
		// about half a second after a click resets it.
		if (guiTexture.color.a <= .5f){
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a + Time.deltaTime);
		}
	}
	
	
	IEnumerator action (){
		yield return new WaitForSeconds(.3f);
		Textarea reader = GameObject.Find("Text").GetComponent<Textarea>();
		if (reader.canRead){
			reader.DisplayBacklog();
			reader.currentLine--;
		}else{
			reader.DestroyBacklog();
		}
	}
}
