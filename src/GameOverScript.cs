/*
 * Ends a lost run. Start hides every sprite under the object named "Player" and freezes game time.
 * OnGUI then draws two texture buttons that load the "House" or "StartMenu" scene.
 */
using UnityEngine;

public class GameOverScript : MonoBehaviour {
	SpriteRenderer[] playerSprite;
	public Texture2D menuB; 
	public Texture2D retryB;

	Rect Retry;
	Rect Menu;
	// Use this for initialization
	void Start () {
		playerSprite = GameObject.Find("Player").GetComponentsInChildren<SpriteRenderer>();
		foreach (SpriteRenderer i in playerSprite){
			i.enabled = false;
		}
		
		Time.timeScale = 0;
		

		
		float buttonW =Screen.width/4f;
		float buttonH = Screen.height/10f;
		
		// Each button is a quarter of the screen wide and a tenth high, centred at one third and
		// two thirds of the height. On an 800×600 screen, Retry is 200×60 at (300, 170).
		Retry = new Rect (Screen.width / 2 - buttonW/ 2, Screen.height/ 3 - buttonH/ 2, buttonW, buttonH);
		Menu = new Rect(Screen.width/ 2 - buttonW / 2, 2*Screen.height / 3 - buttonH / 2, buttonW, buttonH);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI(){
		
		if(GUI.Button(Retry,retryB))
			Application.LoadLevel("House");
		if(GUI.Button(Menu,menuB))
			Application.LoadLevel("StartMenu");
	}
}
