/*
 * Repair button: shows the repair cooldown bar and calls the player's armor action only once that
 * interval is used up.
 */
using UnityEngine;

public class Button_Repair : BattleGUIManager {
    
    public override void getCooldown() {

        currentCooldown = player.interval_repair / player.temp_interval_repair * 45;
    }

    void OnMouseDown () {
        GUIPreventClick();
        if (player.interval_repair <= 0) {
                player.Action_Armor();
                AlphaIncrase();
        } else {}
    }
}
