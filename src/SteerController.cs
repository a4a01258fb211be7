/*
 * Turns tagged objects in proportion to how fast this object's local yaw changes. A repeating
 * coroutine samples the yaw twice, updateEverySec apart, and stores their wrapped signed
 * difference in delta.c; Update adjusts delta.d from it each frame and writes minus d times each
 * target's factor into that target's chosen Euler axis. Targets are found once in Start by parsing
 * object names in this object's hierarchy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[AddComponentMenu("Sam Rivera/SteerController")]
public class SteerController : MonoBehaviour {

	//----------------------------------------------------------------
	// CLASSES ------------------------------------------
	//----------------------------------------------------------------
	[System.Serializable]
	public class Delta {
		public float a;
		public float b;
		public float c;
		/// <summary>
		/// Value actually applied to the targets; Update adjusts it each frame from itself and c,
		/// so c reaches the targets only through it.
		/// </summary>
		public float d;

	}

	[System.Serializable]
	public class MotionTarget {
		public GameObject target;
		public float factor;
		public string axis;

	}

	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------
	public float updateEverySec = 0.1f;
	public Delta delta = new Delta();
	public List<MotionTarget> motionTargets = new List<MotionTarget>();
	//----------------------------------------------------------------
	// UNITY METHODS ------------------------------------------
	//----------------------------------------------------------------
	public void Start() {

		FindRotations (this.transform);

		StartCoroutine (ReadingStart ());

	}

	public void Update() {

		delta.d -= MathJ.SmoothValue (delta.d, delta.c, 20.0f);
		for( int i = 0; i < motionTargets.Count; i++ ) {
			if (motionTargets [i].axis == "x") {
				// Only the chosen Euler component is overwritten; the other two are read back so
				// rotation on those axes is kept. Axis strings other than x, y or z leave the
				// target untouched.
				motionTargets [i].target.transform.localEulerAngles = new Vector3 (-(delta.d) * motionTargets [i].factor, motionTargets [i].target.transform.localEulerAngles.y, motionTargets [i].target.transform.localEulerAngles.z);
			} else if (motionTargets [i].axis == "y") {
				motionTargets [i].target.transform.localEulerAngles = new Vector3 (motionTargets [i].target.transform.localEulerAngles.x, -(delta.d) * motionTargets [i].factor, motionTargets [i].target.transform.localEulerAngles.z);
			} else if (motionTargets [i].axis == "z") {
				motionTargets [i].target.transform.localEulerAngles = new Vector3 (motionTargets [i].target.transform.localEulerAngles.x, motionTargets [i].target.transform.localEulerAngles.y, -(delta.d) * motionTargets [i].factor);
			}

		}
	}

	//----------------------------------------------------------------
	// CLASS METHODS ------------------------------------------
	//----------------------------------------------------------------
	public void FindRotations (Transform t) {
		// A name segment such as rotatechild:y:3 registers this object with axis y and factor 3;
		// the third colon field goes through int.Parse, so it must be a whole number.
		for (int i = 0; i < t.name.Split (';').Length; i++) {
			if (t.name.Split (';') [i].Contains ("rotatechild")) {
				MotionTarget _mt = new MotionTarget ();
				_mt.target = t.gameObject;
				_mt.axis = t.name.Split (';') [i].Split (':') [1];
				_mt.factor = int.Parse (t.name.Split (';') [i].Split (':') [2]);

				motionTargets.Add (_mt);

			}
		}

		// The starting transform is checked too, and recursion visits every descendant, so tags
		// anywhere under this object count.
		foreach( Transform child in t ) {

			FindRotations (child);

		}
	}



	/// <summary>
	/// Samples 30 then 25 degrees give c = 5. Wrapping from 359 to 1 gives -2.
	/// </summary>
	public IEnumerator ReadingStart() {
		this.delta.a = this.transform.localEulerAngles.y;
		yield return new WaitForSeconds (updateEverySec);
		this.delta.b = this.transform.localEulerAngles.y;
		this.delta.c = Mathf.DeltaAngle (this.delta.b, this.delta.a);
		yield return new WaitForSeconds (updateEverySec);
		// The coroutine restarts itself after a second wait, so each reading cycle lasts two
		// intervals, 0.2 seconds at the default, and c changes once per cycle.
		StartCoroutine (ReadingStart ());
	}

}
