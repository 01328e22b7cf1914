using UnityEngine;

public class UpgradeButtonText : MonoBehaviour {
	
	public UpgradeButton template; // reference to the UpgradeButton template
	
	public void OnMouseDown() {
		template.PurchaseAction();
	}
}
