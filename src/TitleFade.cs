using UnityEngine;

public class TitleFade : MonoBehaviour {

	// Use this for initialization
	void Start () {
		guiText.color = new Color(1, 1, 1, 0.0f);
	}
	
	// Update is called once per frame
	void FixedUpdate () {
		fadeEffect();
	}
	
	void fadeEffect() {
		
		if(guiText.color.a <= 1) {
			guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, guiText.color.a + 0.008f);
		}
		
	}
}
