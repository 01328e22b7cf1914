/*
 * A chapter button on the battle-select screen. Start sizes it from the screen width, labels it
 * from the CombatStateManager arrays indexed by chapterReference, and deactivates it when that
 * index is past the last level; Update then fades the texture and text in. A click blanks it and
 * beeps. After 0.15 seconds it stores the chapter as the current level, starts one of two music
 * tracks, sets from_menu and loads the Battle scene.
 */
using UnityEngine;
using System.Collections;

public class Button_BattleSelect : MonoBehaviour {
	
	private CombatStateManager combatState;
	public int chapterReference;
	
	
	void OnEnable () {
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0f);
		guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, 0f);
	}
	
	void Start () {
		combatState = GameObject.Find("CombatStateManager").GetComponent<CombatStateManager>();
		//change Text Sizes and Boundaries depending on screensize
		guiText.fontSize = Screen.width/62;
		// Sizes come from integer division of the screen width: at 1240 pixels the font is 20, the
		// inset 137 by 77 and the text x offset 72.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width/9, Screen.width/16);
		float x = Screen.width/17;
		float y = -Screen.height/38;
		guiText.pixelOffset = new Vector2(x , y);
		//Fade-In settings
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0f);
		guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, 0f);
		//chapter and text settings
		if(chapterReference < combatState.levels.Length){
			int difficulty = combatState.difficulties[chapterReference];
			// Difficulty 8 or above marks the chapter complete; Color.green has full alpha, so
			// that label appears at once instead of fading in.
			if (difficulty < 8){
				guiText.text = combatState.levels[chapterReference] + "  ( " + difficulty + " )";
			}else{
				guiText.text = combatState.levels[chapterReference] + "  ( complete )";
				guiText.color = Color.green;
			}
		}else{
			guiText.text = "Coming soon";
			gameObject.SetActive(false);
		}
	}
	
	void Update () {
		fadeEffect();
	}
	//Text and Button fade-in effect
	void fadeEffect(){
		// Alpha rises by twice the frame time, reaching full in about half a second.
		if (guiTexture.color.a <= 1f){
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a + (Time.deltaTime*2));
		}
		if (guiText.color.a <= 1f){
			guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, guiText.color.a + (Time.deltaTime*2));
		}
	}
	//Text and Button fade-out effect
	void fadeTrigger(){
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0f);
		guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, 0f);
	}
	
	void OnMouseDown(){
		MainSoundEffectsHelper sfx = GameObject.Find("Sounds").GetComponent<MainSoundEffectsHelper>();
		fadeTrigger();
		sfx.Invoke("beep",0);
		StartCoroutine("action");
	}
	
	IEnumerator action (){
		yield return new WaitForSeconds(.15f);
		combatState.currentLevel = chapterReference;
		MainSoundEffectsHelper sfx = GameObject.Find("Sounds").GetComponent<MainSoundEffectsHelper>();
		// Yields -1 or 0, so each track is chosen half the time.
		int rand = Random.Range(-1,1);
		if (rand < 0){
			sfx.Invoke("p1music4",0);
		}else{
			sfx.Invoke("p2music1",0);
		}
		PlayerPrefs.SetInt("from_menu", 1);
		// Load battle scene
		Application.LoadLevel("Battle");
	}
}
