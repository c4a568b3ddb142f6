/*
 * Destroys any collider tagged "snowball" that enters this object's trigger.
 */
using UnityEngine;

public class FriendDontShootMe : MonoBehaviour {

	void OnTriggerEnter(Collider other) {
		if (other.tag == "snowball") {
			
			Destroy(other.gameObject);
		}
	}
}
