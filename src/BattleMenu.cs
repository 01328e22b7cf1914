/*
 * Forwards touches to GUI elements as OnMouseDown messages, so the battle buttons written for
 * mouse clicks also respond to touch.
 */
using UnityEngine;

public class BattleMenu : MonoBehaviour {
    GUILayer gLayer;
    // Use this for initialization
    void Start()
    {
        gLayer = Camera.main.GetComponent<GUILayer>();
    }
    // Update is called once per frame
    void Update()
    {
        // Check for GUI input
        if (Input.touchCount > 0)
        {
            // Only the first touch is checked, and only on the frame it is released.
            if (Input.GetTouch(0).phase == TouchPhase.Ended)
            {
                if (Input.GetTouch(0).phase == TouchPhase.Ended)
                {
                    // Determine if the touch was on a GUIElement (or input.getMouse... for desktop)
                    GUIElement element = gLayer.HitTest(Input.GetTouch(0).position);
                    // element is null when the touch misses every GUI element. SendMessage
                    // requires a receiver by default, so an element without OnMouseDown logs an
                    // error.
                    if (element)
                    {
                        element.SendMessage("OnMouseDown");
                    }
                }
            }
        }
    }

}
