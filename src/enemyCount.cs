/*
 * Shows the stored "enemies" count every frame, with the font sized to one fiftieth of screen
 * width.
 */
using UnityEngine;

public class enemyCount : MonoBehaviour {

	// Use this for initialization
	void Start () {
        guiText.fontSize = Screen.width / 50;
	}
	
	// Update is called once per frame
	void Update () {
        this.guiText.text = PlayerPrefs.GetInt("enemies").ToString();
	}
}
