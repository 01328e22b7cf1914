using UnityEngine;

public class Initialize : MonoBehaviour {

	// Use this for initialization
	void Start () {
		Application.targetFrameRate = 60; // always synchronize it to 60fps
		Application.LoadLevel("Chapter 1");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
