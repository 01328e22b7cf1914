/*
 * Defensive squad button: shows that squad's cooldown bar and deploys a defensive squad only when
 * its interval has reached zero.
 */
using UnityEngine;

public class Button_DefensiveFighters : BattleGUIManager {

    public override void getCooldown() {
        currentCooldown = player.interval_defensiveSquad / player.temp_interval_defensiveSquad * 45;
    }

    void OnMouseDown() {
        GUIPreventClick();
        if (player.interval_defensiveSquad <= 0f) {
            player.Action_DeployDefensiveSquad();
            AlphaIncrase();
        }
        else { }
    }
}
