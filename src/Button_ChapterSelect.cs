/*
 * A chapter-select button that sizes its texture and label from the screen width and fades both in
 * from transparent each time it is enabled. On click it beeps, waits 0.15 seconds and reads its
 * chapter entry from MenuButtons. It writes that entry to the "lineNumber" pref, clears the stored
 * background, music and character, and then initializes the Textarea on "Text".
 */
using UnityEngine;
using System.Collections;

public class Button_ChapterSelect : MonoBehaviour {

	private int[] chapters;
	public int chapterReference;

	// Use this for initialization
	void Start () {

		// Sizes use integer division of Screen.width. For example, a width of 1240 gives font size
		// 20 and an inset of 137 by 77.
		guiText.fontSize = Screen.width/62;
		guiTexture.pixelInset = new Rect(0, 0, Screen.width/9, Screen.width/16);
		float offsetX = Screen.width/19;
		float offsetY = -Screen.height/38;
		guiText.pixelOffset = new Vector2(offsetX, offsetY);

		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.0f);
		guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, 0.0f);
	}

	void OnEnable() {
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.0f);
		guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, 0.0f);
	}
	
	// Update is called once per frame
	void Update () {
		fadeEffect();
	}

	void fadeEffect() {
		// Alpha rises by twice the frame time, so a full fade takes about half a second.
		if(guiTexture.color.a <= 1) {
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a + Time.deltaTime*2);
		}

		if(guiText.color.a <= 1) {
			guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, guiText.color.a + Time.deltaTime*2);
		}
	}
	
	void fadeTrigger() {
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.0f);
		guiText.color = new Color(guiText.color.r, guiText.color.g, guiText.color.b, 0.0f);
	}
	
	void OnMouseDown() {
		MainSoundEffectsHelper sfx = GameObject.Find("Sounds").GetComponent<MainSoundEffectsHelper>();
		sfx.Invoke("beep", 0);
		StartCoroutine(action());
	}
	
	private IEnumerator action() {
		yield return new WaitForSeconds(.15f);
		MenuButtons selector = GameObject.Find("Buttons").GetComponent<MenuButtons>();
		// resetCh runs first so chapters matches the current "book" pref, which may have changed
		// since MenuButtons.Start.
		selector.resetCh();
		chapters = selector.chapters;
		// chapterReference must index the chosen book's array, for example 0 to 6 for book 1.
		int chapterNum = chapters[chapterReference];
		PlayerPrefs.SetInt("RedScreen", 0);
		PlayerPrefs.SetInt("currentBook", PlayerPrefs.GetInt("book"));
		PlayerPrefs.DeleteKey("currentBG");
		PlayerPrefs.DeleteKey("currentBGM");
		PlayerPrefs.DeleteKey("currentChar");
		PlayerPrefs.SetInt("lineNumber", chapterNum);
		GameObject.Find("Text").GetComponent<Textarea>().Initialize();
	}
	
}
