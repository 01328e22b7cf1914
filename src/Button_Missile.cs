/*
 * Missile button: shows the missile cooldown bar and launches missiles through the player only
 * once the interval is used up.
 */
using UnityEngine;

public class Button_Missile : BattleGUIManager {
    public override void getCooldown() {
        currentCooldown = player.interval_missile / player.temp_interval_missile * 45;
    }
    void OnMouseDown() {
        GUIPreventClick();
        if (player.interval_missile <= 0) {
            player.Action_Missiles();
            AlphaIncrase();
        }
        else { }
    }
}
