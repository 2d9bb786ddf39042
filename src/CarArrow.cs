using UnityEngine;

public class CarArrow : MonoBehaviour {
	
	public float offsetY = 20;
	
	private Transform target;
	private Transform myTransform;
	private Vector3 offset;
	
	void Start () {
		myTransform = transform;		
		// The offset is fixed at Start; changing offsetY later has no effect.
		offset = new Vector3(0, offsetY, 0);
	}
	
	public void SetTarget (Transform _target){
		target = _target;
	}
	
	/// <summary>
	/// SetTarget must be called before the first physics step, or target is null here.
	/// </summary>
	void FixedUpdate () {
		
		//offset the arrow top of the selected car
		myTransform.position = target.position + offset;
		
		//rotate the arrow only by Y axis
		myTransform.rotation = Quaternion.Euler(new Vector3(0, target.rotation.eulerAngles.y,0));
	}
}
