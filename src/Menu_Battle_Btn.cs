/*
 * A menu button whose type string decides its click action: upgrade loads the Upgrade scene, skip
 * asks the Textarea reader to skip the battle, and battle turns combat dialogue on and loads the
 * Battle scene. Each time it is enabled it reads CombatStateManager for the current level. Update
 * fades its texture and texts in, and a click blanks them, beeps and runs the action 0.3 seconds
 * later.
 */
using UnityEngine;
using System.Collections;

public class Menu_Battle_Btn : MonoBehaviour {
	
	public GUIText textValue;
	public GUIText textValue2;
	public GUITexture GUIValue;
	public Textarea reader;
	public string type;
	public bool isMenuBtn;
	public int currentLevel;
	private CombatStateManager battleState;


	// Use this for initialization
	void Initialize () {
		
		battleState = GameObject.Find("CombatStateManager").GetComponent<CombatStateManager>();
		
		// Only non-menu battle buttons with both labels fill in the level name, the difficulty and
		// one of six random images, battle1 to battle6, since the upper bound 7 is excluded.
		if(textValue && textValue2 && !isMenuBtn && type == "battle"){
			textValue2.text = battleState.levels[battleState.currentLevel];
			textValue.text = "difficulty: " + battleState.difficulties[battleState.currentLevel];
			int rand = Random.Range(1,7);
			Texture texture = Resources.Load("Images/BattleMenu/battle" + rand) as Texture;
			GUIValue.texture = texture;
		}
		
		// The skip button hides itself unless the level's difficulty has risen above its initial
		// value.
		if(type == "skip" && battleState.difficulties[battleState.currentLevel] <= battleState.initial_difficulties[battleState.currentLevel]){
			gameObject.SetActive(false);
		}
	}

	void OnEnable(){
		this.Initialize();
	}
	
	// Update is called once per frame
	void Update () {
		fadeEffect();
	}

	void OnMouseDown(){
		MainSoundEffectsHelper sfx = GameObject.Find("Sounds").GetComponent<MainSoundEffectsHelper>();
		sfx.Invoke("beep",0);
		reader.currentLine--;
		GUIValue.color = new Color(GUIValue.color.r, GUIValue.color.g, GUIValue.color.b, 0f);
		textValue.color = new Color(textValue.color.r, textValue.color.g, textValue.color.b, 0f);
		if (textValue2) textValue2.color = new Color(textValue2.color.r, textValue2.color.g, textValue2.color.b, 0f);
		StartCoroutine("action");
	}
	
	void fadeEffect(){
		if (GUIValue){
			if (GUIValue.color.a <= 1f){
				GUIValue.color = new Color(GUIValue.color.r, GUIValue.color.g, GUIValue.color.b, GUIValue.color.a + Time.deltaTime);
			}
		}
		if (textValue){
			if (textValue.color.a <= 1f){
				textValue.color = new Color(textValue.color.r, textValue.color.g, textValue.color.b, textValue.color.a + Time.deltaTime);
			}
		}
		if (textValue2){
			if (textValue2.color.a <= 1f){
				textValue2.color = new Color(textValue2.color.r, textValue2.color.g, textValue2.color.b, textValue2.color.a + Time.deltaTime);
			}
		}
	}
	
	IEnumerator action (){
		yield return new WaitForSeconds(.3f);
		if(type == "upgrade"){
			// from_menu is set only when a BattleList object exists in the scene.
			if(GameObject.Find("BattleList")) PlayerPrefs.SetInt("from_menu", 1);
			Application.LoadLevel("Upgrade");
		}else if(type == "skip"){
			reader.Skip_Battle();
		}else if(type == "battle"){
			PlayerPrefs.SetInt("CombatDialogue",1);
			Application.LoadLevel("Battle");
		}
	}
}
