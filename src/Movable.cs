/*
 * Provides movement helpers: turning an object so its local right axis faces a point, pushing its
 * 2D rigidbody along that axis, and finding the closest object tagged "Enemy".
 */
using UnityEngine;

public class Movable : MonoBehaviour {

	public float speed;

	public void RotateToPoint(Vector3 target){
		
		Vector3 relative = target - transform.position;
		// Atan2 gives the heading of the offset in degrees about the z axis; a target one unit
		// right and one unit up gives 45. Slerp covers only part of the turn each call, so
		// repeated calls ease toward the heading.
		float angle = Mathf.Atan2(relative.y, relative.x) * Mathf.Rad2Deg;
		Quaternion quar = Quaternion.AngleAxis(angle, Vector3.forward);
		transform.rotation = Quaternion.Slerp(transform.rotation, quar, Time.deltaTime * 3);
		
	}

	public void RotateToPoint(Vector3 target, float time){
		
		Vector3 relative = target - transform.position;
		float angle = Mathf.Atan2(relative.y, relative.x) * Mathf.Rad2Deg;
		Quaternion quar = Quaternion.AngleAxis(angle, Vector3.forward);
		transform.rotation = Quaternion.Slerp(transform.rotation, quar, Time.deltaTime * time);
		
	}
	
	public void ThrustForward(){
		rigidbody2D.AddForce(transform.right * speed);
	}

	public GameObject FindClosestEnemy(){
		GameObject []gameObjects = GameObject.FindGameObjectsWithTag("Enemy");
		GameObject closestEnemy = GameObject.FindGameObjectWithTag("Enemy");

		if(gameObjects.Length > 0){

			// Starts from one enemy's distance, and the loop's <= hands ties to the later object.
			// calculateDistance gives 0 when either object is missing, and with no enemies the
			// result is null.
			float distance = calculateDistance(gameObject,closestEnemy);

			foreach(GameObject go in gameObjects){
				if(calculateDistance(gameObject,go) <= distance){
					closestEnemy = go;
					distance = calculateDistance(gameObject,go);
				}
			}
		}

		return closestEnemy;
	}

	private float calculateDistance(GameObject origin, GameObject target){
		if(origin && target)
			return (Vector3.Distance(origin.transform.position, target.transform.position));
		else return 0;
	}
}
