using UnityEngine;
using System.Collections;
using System;

public class Buttonable : MonoBehaviour {
	/********************************
	This class contains basic properties reused across the
	upgrade scenes, like the amount of credits a player has.

	Subclasses contain methods pertaining *their* role rather than
	common shared information.	
	*/
	
	public int availableCredits; // the amount the player currently has
	public int cost;
	public string upgradeType; // name of the attribute that this upgrade affects (i.e. laser, hull)
	public String originalGUIText; // the text shown on the upgrade button
	public GUIText textValue; // reference to the text shown on the upgrade button
	public string position; // either "left" or "right", used to indicate position of the text
	
	public GUIText statbar; // the full ascii stat bar
	private GameObject GUICredit;
	
	void Start() {
		GUICredit = GameObject.Find("Credits");
		
		// initialize first-time player
		if(!PlayerPrefs.HasKey("credits")) {
			PlayerPrefs.SetInt("credits", 1000); // start with 1,000 credits
		}
		
		availableCredits = PlayerPrefs.GetInt("credits");
		
		if(GUICredit) {
			StartCoroutine(UpdateCredits(PlayerPrefs.GetInt("credits")));
		}
		
		
		if (guiTexture && textValue) {
			UpdateStats();
			originalGUIText = textValue.text;
			setText();
			CheckMax(PlayerPrefs.GetInt(upgradeType), FindLimit(upgradeType));
		}
	}
	
	void Update() {
		fadeEffect();
	}
	
	public void fadeEffect() {
		if(textValue) {
			if(textValue.color.a <= 1) {
				textValue.color = new Color(textValue.color.r, textValue.color.g, textValue.color.b, textValue.color.a + Time.deltaTime*2);
			}
		}
		
		if(guiTexture) {
			if(guiTexture.color.a <= 1) {
				guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a + Time.deltaTime*2);
			}
		}
	}
	
	private void setText() {
		int totalLength = 18; // the width of the button in characters
		
		int leftover = totalLength - originalGUIText.Length;
		string whitespace = string.Empty;
		for(int i = 0; i <= leftover; i++) {
			whitespace += " ";
		}
		
		// add the credits text to the end of the label
		// justify right for upgrade
		if(position == "right") {
			textValue.text = cost.ToString("n0") + "c" + whitespace + originalGUIText;
		}
		// justify left for purchase
		else {
			textValue.text = originalGUIText + whitespace + cost.ToString("n0") + "c";
		}
	}

	public virtual void OnMouseDown() {
		PurchaseAction();
	}
	
	/*
		Performs the basic purchase operation, blanking out
		the button and indicating processing.
	*/
	public void PurchaseAction() {
		if(textValue) {
			textValue.color = new Color(textValue.color.r, textValue.color.g, textValue.color.b, 0.0f);
		}
		if(guiTexture) {
			guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 0.0f);
		}
		
		availableCredits = PlayerPrefs.GetInt("credits");
		if(cost > availableCredits) {
			UpgradeSoundHelper.Instance.Error();
		
		}
		else {
			
			performPurchase();
		
			UpdateStats();
			
			// update the GUI with new credits amount
			StartCoroutine(UpdateCredits(PlayerPrefs.GetInt("credits")));
		}
		
	}
	
	public void UpdateStats() {
		StartCoroutine(UpdateStatBar(PlayerPrefs.GetInt(upgradeType)));
	}
	
	private IEnumerator UpdateCredits(int creds) {

		if(creds < 500) {
			GUICredit.guiText.text = creds.ToString("n0") + "c";
		}
		else{
			for(int i = creds-500; i <= creds; ) {
				yield return new WaitForSeconds(0.001f);
				GUICredit.guiText.text = i.ToString("n0") + "c";
				i += 10;
			}
		}
		
		yield return new WaitForSeconds(1f);
		GUICredit.guiText.text = PlayerPrefs.GetInt("credits").ToString("n0") + "c";
	}
	
	private IEnumerator UpdateStatBar(int stat) {
		string bar = "---";
		for(int i = 0; i <= stat; i++) {
			yield return new WaitForSeconds(0.01f);
			bar = bar + "---";
			statbar.text = bar;
		}
	}
	
	public int FindLimit(string ut) {
		if(ut == "combat_boost")
			return 12;
		else if (ut == "combat_missiles")
			return 12;
		else if (ut == "combat_defensive_fighters")
			return 10;
		else if (ut == "combat_fighters")
			return 10;
		else if (ut == "combat_repair")
			return 12;
		else if (ut == "combat_laser_dmg")
			return 10;
		else if (ut == "combat_missile_dmg")
			return 10;
		else if (ut == "combat_shield")
			return 12;
		else if (ut == "combat_hull")
			return 12;
		else if (ut == "combat_speed")
			return 10;
		else if (ut == "f_combat_shield")
			return 12;
		else if (ut == "f_combat_hull")
			return 12;
		else if (ut == "f_combat_speed")
			return 11;
		else if (ut == "f_combat_laser_dmg")
			return 10;
		else if (ut == "f_combat_missile_dmg")
			return 10;
		else
			return 5;
	}
	
	public void CheckMax(int level, int limit) {
		int totalLength = 18;
		
		int leftover = totalLength - originalGUIText.Length;
		string whitespace = string.Empty;
		for (int i = 0; i <= leftover; i++)
		{
			whitespace += " ";
		}
		if (level >= limit - 1)
		{
			// add the MAX text to the end of the label
			// justify right for upgrade
			if (position == "right")
			{
				textValue.text = "max" + whitespace + originalGUIText;
			}
			// justify left for purchase
			else
			{
				textValue.text = originalGUIText + whitespace + "max";
			}
		}
	}
	
	/* each Buttonable subclass can override this with its specific action when part of the purchase operation */
	public virtual void performPurchase() {
		
	}
	
}
