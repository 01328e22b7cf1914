using UnityEngine;

public class UpgradeButton : Buttonable {
	
	public override void performPurchase() {
		int limit = FindLimit(upgradeType);
		// the upgrade's current level, from the prefs
		int level = PlayerPrefs.GetInt(upgradeType);
		
		if (level < limit) {
			PlayerPrefs.SetInt(upgradeType, level + 1);
			UpgradeSoundHelper.Instance.Purchase();
			
			availableCredits = PlayerPrefs.GetInt("credits");
			availableCredits -= cost;
			
			PlayerPrefs.SetInt("credits", availableCredits);
			
		}
		else {
			UpgradeSoundHelper.Instance.Error();
		}
		
		// update the text with the new limit
		CheckMax(level, limit);
	}
}
