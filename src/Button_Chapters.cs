/*
 * Toggles the chapter list on click. If the list is showing, it is hidden and the sequence number
 * is shown again. Otherwise the sequence number and battle list are hidden and the chapter list is
 * shown.
 */
using UnityEngine;

public class Button_Chapters : MonoBehaviour {

	public GameObject chapters;
	public GameObject battleList;
	private GameObject SeqNum;
	// Use this for initialization
	void Start () {
		// SeqNum is fetched once, so the "Text" object with its Textarea must exist when this
		// starts.
		SeqNum = GameObject.Find("Text").GetComponent<Textarea>().SeqNum;
	}

	// Update is called once per frame
	void Update () {
		fadeEffect();
	}
	
	void OnMouseDown() {	
		MainSoundEffectsHelper sfx = GameObject.Find("Sounds").GetComponent<MainSoundEffectsHelper>();
		sfx.Invoke("beep", 0);
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.0f);
		
		
		if(chapters.activeSelf){
			SeqNum.SetActive(true);
			chapters.SetActive(false);
		}
		else{
			SeqNum.SetActive(false);
			battleList.SetActive(false);
			// The number is left fully transparent while it is hidden.
			SeqNum.GetComponent<GUIText>().color = new Color(1f,1f,1f,0f);
			chapters.SetActive(true);
		}
			
	}
	
	void fadeEffect() {
		if(guiTexture.color.a <= 1) {
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a + Time.deltaTime*2);
		}
	}
}
