/*
 * Shows a story book one line at a time. Read loads the text asset at Text/book plus the
 * currentBook number, splits it at line breaks and hides the menu; after that, each Fire1 release
 * or Enter press while canRead shows the next line. Every shown line is saved as lineNumber, so
 * Start and Initialize can resume after a scene load. A "#battle N" line stops reading and opens
 * the battle menu, and Skip_Battle goes on past it.
 */
using UnityEngine;

public class Textarea : MonoBehaviour {

	public int currentLine;
	public bool canRead;
	public GameObject SeqNum;
	public GameObject menu;
	public GameObject readingButtons;
	public GameObject battleMenu;
	public GameObject backlog;

	private string[] lines;

	// Use this for initialization
	void Start () {
		// back from the upgrade shop that the story's battle menu opened: the battle line again
		if(PlayerPrefs.GetInt("from_upgrade") == 1) {
			PlayerPrefs.SetInt("from_upgrade", 0);
			Read(PlayerPrefs.GetInt("lineNumber"));
		}
		// back from a story battle, while a book is being read
		else if(PlayerPrefs.GetInt("continue") == 1 && PlayerPrefs.GetInt("from_menu") != 1 && PlayerPrefs.GetInt("currentBook") != 0) {
			PlayerPrefs.SetInt("continue", 0);
			Read(PlayerPrefs.GetInt("lineNumber") + 1);
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(canRead && (Input.GetButtonUp("Fire1") || Input.GetKeyDown(KeyCode.Return) || Input.GetKeyDown(KeyCode.KeypadEnter))) {
			ShowLine(currentLine + 1);
		}
	}
	
	public void Initialize() {
		PlayerPrefs.SetInt("from_menu", 0);
		Read(PlayerPrefs.GetInt("lineNumber"));
	}
	
	void Read(int line) {
		TextAsset book = Resources.Load("Text/book" + PlayerPrefs.GetInt("currentBook")) as TextAsset;
		lines = book.text.Split('\n');
		menu.SetActive(false);
		readingButtons.SetActive(true);
		canRead = true;
		ShowLine(line);
	}
	
	void ShowLine(int line) {
		// Past the last line, reading ends and the menu comes back, with lineNumber kept at the
		// last line shown.
		if(line >= lines.Length) {
			returnMenu();
			return;
		}
		currentLine = line;
		PlayerPrefs.SetInt("lineNumber", currentLine);
		
		// Substring(8) drops the eight characters of "#battle ", so the line "#battle 3" sets the
		// current level to 3.
		if(lines[line].StartsWith("#battle ")) {
			GameObject.Find("CombatStateManager").GetComponent<CombatStateManager>().currentLevel = int.Parse(lines[line].Substring(8));
			guiText.text = "";
			canRead = false;
			battleMenu.SetActive(true);
		}
		else {
			guiText.text = lines[line];
		}
	}
	
	public void Skip_Battle() {
		battleMenu.SetActive(false);
		canRead = true;
		ShowLine(PlayerPrefs.GetInt("lineNumber") + 1);
	}
	
	public void returnMenu() {
		PlayerPrefs.SetInt("lineNumber", currentLine);
		canRead = false;
		guiText.text = "";
		readingButtons.SetActive(false);
		battleMenu.SetActive(false);
		backlog.SetActive(false);
		menu.SetActive(true);
	}
	
	public void DisplayBacklog() {
		canRead = false;
		string earlier = "";
		for(int i = currentLine > 10 ? currentLine - 10 : 0; i < currentLine; i++) {
			earlier += lines[i] + "\n";
		}
		guiText.text = "";
		backlog.SetActive(true);
		backlog.guiText.text = earlier;
	}
	
	public void DestroyBacklog() {
		backlog.SetActive(false);
		canRead = true;
		// Showing the current line again restores its text, or reopens the battle menu if it is a
		// battle line.
		ShowLine(currentLine);
	}
}
