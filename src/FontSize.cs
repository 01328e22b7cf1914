using UnityEngine;

public class FontSize : MonoBehaviour {
	public int custom;

	// Use this for initialization
	void Start () {
		guiText.fontSize = Screen.width / custom;
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
