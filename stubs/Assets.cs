// stand-ins for the camera, player, car and enemy assets that the scenes hold and the scripts
// reach: the chase camera rig, the map camera, the walker's input and gun, the car's driving on
// MAIN and the enemies
using UnityEngine;

// the chase camera rig: follows its target
public class AutoCam : MonoBehaviour {
	Transform target;

	public void SetTarget (Transform newTarget) { target = newTarget; }

	void LateUpdate () {
		if (target){
			transform.position = target.position;
			transform.rotation = target.rotation;
		}
	}
}

// the map camera: stays height above its target
public class SmoothFollowCSharp : MonoBehaviour {
	public Transform target;
	public float height = 50;

	void LateUpdate () {
		if (target) transform.position = target.position + Vector3.up * height;
	}
}

// the walker's input: only enabled is used
public class FPSInputController : MonoBehaviour {
}

public class Gun : MonoBehaviour {
	public bool Active = true;
}

// the car's driving, messaged on MAIN
public class CarDriving : MonoBehaviour {
	public bool driving = true;

	// stop the car
	void DisableCar () { driving = false; }

	void CarMainDisable (bool disable) { driving = !disable; }
}

public class Enemy : MonoBehaviour {
	public GameObject target;
	public int health = 100;

	// the one to hunt
	void FindPlayer (GameObject player) { target = player; }

	void Shoot (int damage) {
		health -= damage;
		if (health <= 0) Destroy(gameObject);
	}
}
