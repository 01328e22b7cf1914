using UnityEngine;

public class CameraFollow : MonoBehaviour {
	
	public Transform target;
	public float m_speed = 0.1f;

	// Use this for initialization
	void Start () {


	
	}
	
	// Update is called once per frame
	void Update () {
	
		if (target)
		{
			transform.position = Vector3.Lerp(transform.position, target.position, m_speed) + new Vector3(0,0, -10);
			transform.position = new Vector3(Mathf.Clamp(transform.position.x, -10.25f, 10.25f), Mathf.Clamp(transform.position.y, -5.75f, 5.75f), -10f);
		}

	}
}
