/*
 * Fire button: shows the main weapon cooldown and fires only at zero. For example, 2 of 4 seconds
 * left scales to 22.5, which draws 22 bars.
 */
using UnityEngine;

public class Button_Shoot : BattleGUIManager {
    public override void getCooldown() {
        currentCooldown = player.interval_fire / player.temp_interval_fire * 45;
    }
	
    void OnMouseDown () {
        GUIPreventClick();

        if (player.interval_fire <= 0) {
            player.Action_DefaultFire();
            AlphaIncrase();
        }
        else { }
    }
}
