using UnityEngine;

public class backgroundSpawn : MonoBehaviour {
	public Transform bg;
	public Transform bgSpawn;

	// Use this for initialization
	void Start () {
		InvokeRepeating("repeat", 0, 3.1f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	void repeat(){
			Instantiate(bg, transform.position, Quaternion.identity);
	}
}
