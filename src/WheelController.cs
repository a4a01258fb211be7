/*
 * Spins a wheel by how far it has moved from where it started. Start inserts an empty container at
 * the wheel's old place in the hierarchy, so the wheel's own local rotation is free for spinning;
 * Update turns it about local y by 100 degrees per unit of distance.
 */
using UnityEngine;

[AddComponentMenu("Sam Rivera/WheelController")]
public class WheelController : MonoBehaviour {

	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------
	public bool leftwheel;
	public Vector3 startposition = new Vector3();

	//----------------------------------------------------------------
	// UNITY METHODS ------------------------------------------
	//----------------------------------------------------------------
	public void Start() {

		Transform parent = this.transform.parent;
		Vector3 t =  this.transform.localPosition;
		Quaternion r = this.transform.localRotation;
		GameObject destination = new GameObject( this.gameObject.name+"_container" );
		//set move destination to right hiearchy and position
		destination.transform.parent = parent;
		destination.transform.localPosition = t;
		destination.transform.localRotation = r;
		//move original object's position to move destination
		this.transform.parent = destination.transform;
		this.transform.localPosition = Vector3.zero;
		this.transform.localRotation = new Quaternion(0,0,0,0);

		//startposition
		this.startposition = this.transform.position;

	}

	public void Update() {
		//calculate distance
		float _distance = Vector3.Distance (this.startposition, this.transform.position);

		// Straight-line distance never goes negative: 0.5 units from the start gives 50 degrees,
		// left wheels turn the opposite way, and moving back toward the start unwinds the turn.
		if (leftwheel) {
			//turn wheel
			this.transform.localEulerAngles = new Vector3 (0.0f, -_distance * 100.0f, 0.0f);
		} else {
			//turn wheel
			this.transform.localEulerAngles = new Vector3 (0.0f, _distance * 100.0f, 0.0f);
		}

	}
}
