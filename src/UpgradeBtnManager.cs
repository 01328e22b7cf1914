using UnityEngine;

public class UpgradeBtnManager : MonoBehaviour {
	/********************************
	This class is the primary UI input handler for this scene by 
	locating GUIElements that have been touched and
	passing them to their event handlers.
	*/
	
	private GUILayer gLayer;
	
	// Use this for initialization
	void Start () {
		gLayer = Camera.main.GetComponent<GUILayer>();
	}
	
	void Update () {
		GUITouchReader();
	}
	
	/**
	The primary input for this class, GUIElements, like buttons,
	are candidates for selection in this method.
	*/
	private void GUITouchReader() {
		if(Input.touchCount > 0) { // iOS, Android
			if(Input.GetTouch(0).phase == TouchPhase.Ended) { 
				if (Input.GetTouch(0).phase == TouchPhase.Ended) {
					GUIElement element = gLayer.HitTest(Input.GetTouch(0).position);
					if (element) element.gameObject.SendMessage("OnMouseDown");
				}
			}
		}
	}
}
