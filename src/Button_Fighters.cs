/*
 * Offensive squad button: shows that squad's cooldown bar and deploys an offensive squad only when
 * its interval has reached zero.
 */
using UnityEngine;

public class Button_Fighters : BattleGUIManager {
    
    public override void getCooldown() {
        currentCooldown = player.interval_offensiveSquad / player.temp_interval_offensiveSquad * 45;
    }

    void OnMouseDown() {
        GUIPreventClick();
        if (player.interval_offensiveSquad <= 0) {
            player.Action_DeployOffensiveSquad();
            AlphaIncrase();
        }
        else { }
    }
}
