using UnityEngine;

public class UpgradeButton : Buttonable {
	
	public override void performPurchase() {
		// update the ap to subtract from the player's purchases based on pref settings
		int limit = FindLimit(upgradeType);
		int ap = PlayerPrefs.GetInt(upgradeType);
		
		if (ap < limit) {
			PlayerPrefs.SetInt(upgradeType, ap + 1);
			UpgradeSoundHelper.Instance.Purchase();
			
			availableCredits = PlayerPrefs.GetInt("credits");
			availableCredits -= cost;
			
			PlayerPrefs.SetInt("credits", availableCredits);
			
		}
		else {
			UpgradeSoundHelper.Instance.Error();
		}
		
		// update the text with the new limit
		CheckMax(ap, limit);
	}
}
