/*
 * Boost button: shows the boost cooldown as a bar and triggers the boost and flash only when it
 * has run out.
 */
using UnityEngine;

public class Button_Boost : BattleGUIManager {
    public override void getCooldown() {
        currentCooldown = player.interval_boost / player.temp_interval_boost * 45;
    }
    void OnMouseDown() {
        GUIPreventClick();

        if (player.interval_boost <= 0) {
            player.Action_Boost();
            AlphaIncrase();
        }
        else { }
    }

}
