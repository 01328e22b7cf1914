/*
 * Toggles the battle list, in the same way the chapters button toggles its list. On click it
 * beeps, greys every GUITexture under BattleList to half alpha and hides its own texture. After
 * 0.1 seconds it either hides the list and shows the sequence number, or hides the sequence number
 * and chapter list and shows the battle list.
 */
using UnityEngine;
using System.Collections;

public class Menu_Combat_List : MonoBehaviour {

	public GameObject BattleList;
	public GameObject title;
	public GameObject ChapterList;
	private GameObject SeqNum;
	
	// Use this for initialization
	void Start () {
		SeqNum = GameObject.Find("Text").GetComponent<Textarea>().SeqNum;
	}
	
	// Update is called once per frame
	void Update () {
		fadeEffect();
	}
	
	void OnMouseDown() {
		MainSoundEffectsHelper sfx = GameObject.Find("Sounds").GetComponent<MainSoundEffectsHelper>();
		sfx.Invoke("beep", 0);
		
		// Inactive objects are skipped by default, so when BattleList is inactive this finds
		// nothing.
		GUITexture[] children = BattleList.GetComponentsInChildren<GUITexture>();
		foreach (GUITexture child in children) {
			child.color = new Color(.5f, .5f, .5f, .5f);
		}
		
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.0f);
		StartCoroutine("action");
	}
	
	void fadeEffect() {
		if(guiTexture.color.a <= 1) {
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a + Time.deltaTime);
		}
	}

	private IEnumerator action() {
		yield return new WaitForSeconds(.1f);
		if(BattleList.activeSelf){
			SeqNum.SetActive(true);
			BattleList.SetActive(false);
		}
		else{
			SeqNum.SetActive(false);
			ChapterList.SetActive(false);
			// The number is left transparent white while it is hidden.
			SeqNum.GetComponent<GUIText>().color = new Color(1f,1f,1f,0f);
			BattleList.SetActive(true);
		}
	}
	
}
