using UnityEngine;
using System.Collections;

public class Button_Continue : MonoBehaviour {

	// Use this for initialization
	void Start () {
		refresh();
	}
	
	// Update is called once per frame
	void Update () {
		fadeEffect();
	}
	
	void OnMouseDown() {
		
		// if the current game's book number is the same as the currently loaded one
		if(PlayerPrefs.GetInt("book") == PlayerPrefs.GetInt("currentBook")){
			MainSoundEffectsHelper sfx = GameObject.Find("Sounds").GetComponent<MainSoundEffectsHelper>();
			sfx.Invoke("beep", 0);
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.0f);
			StartCoroutine("action");	
		}
		else{
			// do nothing, just in case
		}
		
	}
	
	public void refresh() {
		// if the current book is the same as the continue one
		if(PlayerPrefs.GetInt("book") == PlayerPrefs.GetInt("currentBook")){
			guiTexture.color = new Color(.5f, .5f, .5f, 0.0f);
		}
		else{
			guiTexture.color = new Color(0.0f, 0.0f, 0.0f, 0.0f);
		}
	}
	
	void fadeEffect() {
		if(guiTexture.color.a <= 1 && PlayerPrefs.GetInt("book") == PlayerPrefs.GetInt("currentBook")) {
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a + Time.deltaTime);
		}
	}
	
	private IEnumerator action() {
		yield return new WaitForSeconds(.3f);
		GameObject.Find("Text").GetComponent<Textarea>().Initialize();
	}
	
}
