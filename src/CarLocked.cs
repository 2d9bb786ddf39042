using UnityEngine;

//adjust this variable if u want to change lock for each car
public class CarLocked : MonoBehaviour {
	
	public bool carLocked = false;
	public int carPrice;

}
