/*
 * Cycles the selected book through 1 to 3. Start sets "book" and "currentBook" to 1 on first run.
 * loadOpts then picks the background sprite and roman numeral for the book and sets bgAlpha to
 * zero so fadeEffect fades the background in. Each click advances the book, refreshes the continue
 * button to match the new book and reloads the options.
 */
using UnityEngine;

public class Button_Sequence : MonoBehaviour {
	
	public GameObject chapters;
	public GameObject continueBtn;
	public GameObject background;
	public GameObject seqNum;
	
	private float bgAlpha = 1.0f;
	
	void Start () {
		
		if(!PlayerPrefs.HasKey("book") ) {
			PlayerPrefs.SetInt("book", 1);
			PlayerPrefs.SetInt("currentBook", 1);
		}
		
		loadOpts();
		
	}
	
	void Update () {
		fadeEffect();
	}
	
	void OnMouseDown() {
		
		// This uses SoundEffectsHelper, while the other menu buttons use MainSoundEffectsHelper.
		SoundEffectsHelper sfx = GameObject.Find("Sounds").GetComponent<SoundEffectsHelper>();
		sfx.Invoke("beep", 0);
		guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.0f);

		// cycle books
		if(PlayerPrefs.GetInt("book") < 3) {
			PlayerPrefs.SetInt("book", PlayerPrefs.GetInt("book") + 1);
		}
		else {
			PlayerPrefs.SetInt("book", 1);
		}	
		
		continueBtn.GetComponent<Button_Continue>().refresh();
		
		loadOpts();
	}

	void loadOpts() {

		SpriteRenderer aSprite = background.GetComponent<SpriteRenderer>();
		string chosenBackground = "";
		
		if(PlayerPrefs.GetInt("book") == 1) {
			chosenBackground = "Images/Backgrounds/hall";
			seqNum.guiText.text = "I";
		}
		else if(PlayerPrefs.GetInt("book") == 2) {
			chosenBackground = "Images/Backgrounds/maintchara";
			seqNum.guiText.text = "II";
		}
		else if(PlayerPrefs.GetInt("book") == 3) {
			chosenBackground = "Images/Backgrounds/hall";
			seqNum.guiText.text = "III";
		}

		Sprite sprite = Resources.Load(chosenBackground, typeof(Sprite)) as Sprite;
		aSprite.sprite = sprite;
		// The grey tint has alpha 1 here, but because bgAlpha is zero, the next fadeEffect drops
		// alpha to near zero and then raises it at twice the frame time.
		aSprite.color = new Color(0.5f, 0.5f, 0.5f);
		bgAlpha = 0.0f;

	
	}
	
	void fadeEffect() {
		if(guiTexture.color.a <= 1) {
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a + Time.deltaTime);
		}

		if(bgAlpha <= 1) {
			SpriteRenderer aSprite = background.GetComponent<SpriteRenderer>();
			bgAlpha += Time.deltaTime*2;
			aSprite.color = new Color(0.5f, 0.5f, 0.5f, bgAlpha);
		}
	}
}
