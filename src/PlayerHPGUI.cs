/*
 * Draws a stat as a row of 'l' characters only when UpdateStat is called; nothing refreshes it per
 * frame.
 */
using UnityEngine;

public class PlayerHPGUI : MonoBehaviour {

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// A num of zero or less leaves the text empty.
    /// </summary>
    public void UpdateStat(int num) {
            string temp = string.Empty;
            for (int i = 0; i < num; i++) {
                temp += 'l';
            }
            guiText.text = temp;
      }
}
