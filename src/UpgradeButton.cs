using UnityEngine;

public class UpgradeButton : Buttonable {
	
	public override void performPurchase() {
		// update the ap to subtract from the player's purchases based on pref settings
		int ap = 0;
		string ut = upgradeType;
		int limit = FindLimit(ut);
		ap = PlayerPrefs.GetInt(ut);
		
		if (ap < limit) {
			PlayerPrefs.SetInt(ut, ap + 1);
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
