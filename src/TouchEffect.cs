/*
 * Removes the object this script is on 1.7 seconds after it appears.
 */
using UnityEngine;

public class TouchEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Destroy(gameObject, 1.7f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
