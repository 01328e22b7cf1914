/*
 * Shows the win screen the same way as the loss screen and also sets this object's light to zero.
 * Its text buttons are rebuilt from the current screen size on every OnGUI call.
 */
using UnityEngine;

public class GameWinScript : MonoBehaviour {
	SpriteRenderer[] playerSprite;

	// Use this for initialization
	void Start () {
		playerSprite = GameObject.Find("Player").GetComponentsInChildren<SpriteRenderer>();
		light.intensity = 0;
		foreach (SpriteRenderer i in playerSprite){
			i.enabled = false;
		}
		
		// A timeScale of 0 stops time-scaled updates and physics, but OnGUI keeps running, so the
		// buttons still respond.
		Time.timeScale = 0;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){

		float buttonW =Screen.width/4f;
		float buttonH = Screen.height/10f;

		Rect Retry = new Rect (Screen.width / 2 - buttonW/ 2, Screen.height/ 3 - buttonH/ 2, buttonW, buttonH);
		Rect Menu = new Rect(Screen.width/ 2 - buttonW / 2, 2*Screen.height / 3 - buttonH / 2, buttonW, buttonH);
		
		if(GUI.Button(Retry,"Retry")){
			Application.LoadLevel("House");
		}
		
		if(GUI.Button(Menu,"Menu")){
			Application.LoadLevel("StartMenu");
		}
	}
}
