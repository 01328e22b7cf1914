/*
 * Shows the mothership's shield in cyan as one 'I' per two shield points, rebuilt every frame,
 * with the font sized from screen width.
 */
using UnityEngine;

public class EnemyHPGUI : MonoBehaviour {

    Enemy enemy;
    public int fontScale;
    // Use this for initialization
    void Start() {
        enemy = GameObject.Find("Enemy").GetComponent<Enemy>();
        guiText.fontSize = Screen.width / fontScale;

        guiText.color = Color.cyan;
    }

    // Update is called once per frame
    void Update() {

        string temp = string.Empty;
        // For example, a shield of 7 gives 4 marks (i = 0, 2, 4, 6), and zero or negative gives
        // none.
        for (int i = 0; i < enemy.shield; i++) {
            if (i % 2 == 0) {
                temp += 'I';
            }
        }
        guiText.text = temp;
    }
}
