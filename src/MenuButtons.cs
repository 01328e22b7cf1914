/*
 * Holds the chapter entry lists for the three books and routes touches to GUI elements. Start and
 * resetCh both point chapters at the array for the current "book" pref, which Button_ChapterSelect
 * indexes. Update hit-tests the first touch when it ends and sends OnMouseDown to the element
 * under it, so a touch acts like a click.
 */
using UnityEngine;

public class MenuButtons : MonoBehaviour {

	private GUILayer gLayer;

	//Chapter codes for selection
	private int[] part1;
	private int[] part2;
	private int[] part3;
	public int[] chapters;
	
	// Use this for initialization
	void Start () {
		gLayer = Camera.main.GetComponent<GUILayer>();
		
		// Button_ChapterSelect stores the chosen entry as the "lineNumber" pref. Within each book
		// the values rise.
		part1 = new int[] { 221, 2014, 3574, 4925, 6937, 8260, 9574 };
		part2 = new int[] { 167, 1032, 1576, 2257, 2786, 3404, 3950, 4482, 5039 };
		part3 = new int[] { 81, 1074, 1698, 2397, 3081, 3864, 4335, 5426 };

		// Defaulting to book 1 ensures chapters is assigned on the first run.
		if(!PlayerPrefs.HasKey("book")) PlayerPrefs.SetInt("book", 1);
		
		if(PlayerPrefs.GetInt("book")==1) {
			chapters = part1;
		}
		else if(PlayerPrefs.GetInt("book")==2) {
			chapters = part2;
		}
		else if(PlayerPrefs.GetInt("book")==3) {
			chapters = part3;
		}
		
		
		
	}
	
	void Update () {
		
		if(Input.touchCount > 0) { // ios codes using touchCount
			if(Input.GetTouch(0).phase == TouchPhase.Ended) { // ended phase, as opposed to touches
				if (Input.GetTouch(0).phase == TouchPhase.Ended) {
					// HitTest returns the GUIElement under the touch position, or null when there
					// is none.
					GUIElement element = gLayer.HitTest(Input.GetTouch(0).position);
					if (element) element.gameObject.SendMessage("OnMouseDown");
				}
			}
		}
	}
	
	public void resetCh() {
		if(PlayerPrefs.GetInt("book")==1) {
			chapters = part1;
		}
		else if(PlayerPrefs.GetInt("book")==2) {
			chapters = part2;
		}
		else if(PlayerPrefs.GetInt("book")==3) {
			chapters = part3;
		}
	}
}
