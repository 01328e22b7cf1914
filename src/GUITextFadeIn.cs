using UnityEngine;

public class GUITextFadeIn : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		fadeEffect();
	}
	
	void OnEnable () {
		guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, 0f);
	}
	
	void fadeEffect(){
		if (guiText.color.a <= 1f){
			guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, guiText.color.a + (Time.deltaTime * 2));
		}
	}
}
