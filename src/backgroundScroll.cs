using UnityEngine;

public class backgroundScroll : MonoBehaviour {
	// Use this for initialization
	void Start () {
		Destroy(gameObject, 7);
	}
	
	// Update is called once per frame
	void Update () {
		transform.Translate(6 * Time.deltaTime, 0, 0);
	}
}
