/*
 * Base class for the battle's cooldown buttons. Each derived button overrides getCooldown to set
 * currentCooldown from the player's intervals on a 0 to 45 scale. Update redraws that value as a
 * row of 'l' characters and fades the button's alpha back to its resting value after a press
 * brightens it.
 */
using UnityEngine;

public class BattleGUIManager : MonoBehaviour {

    public GUIText cooldown;
    public PlayerControl player;
    public float currentCooldown;
    Color temp_color;
    void Awake() {
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerControl>();
        // temp_color is the resting colour; AlphaIncrase sets alpha to 1, and Update lowers it by
        // 2 per second until it is back.
        temp_color = guiTexture.color;
    }

    void Update() {

        if (guiTexture.color.a > temp_color.a) {
            guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, guiTexture.color.a - Time.deltaTime * 2);
        }
        getCooldown();

        updateCooldown();
    }

    public void updateCooldown() {
        if (currentCooldown >= 0f) {
                string temp = string.Empty;
                // For example, a value of 45 just after use draws 44 characters, while 1 or less
                // draws none.
                for (int i = 0; i < (currentCooldown-1); i++) {
                    temp += 'l';
                }
                cooldown.text = temp;
        }

    }

    public virtual void getCooldown() {

 
    }

    /// <summary>
    /// Every press sets the player's GUITouched flag and a 0.1 second GUIcooldown, even when the
    /// action is still on cooldown.
    /// </summary>
    public void GUIPreventClick() {
        player.GUITouched = true;
        player.GUIcooldown = 0.1f;
    }

    public void AlphaIncrase() {
        guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, 1f);        
    }
}
