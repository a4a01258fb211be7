/*
 * Slides an object's local position from the from field to where it was placed when Start runs,
 * and back again on Reverse, by linear interpolation over duration seconds of frame time. Play
 * sets both ends and resets the clock; Update then moves the object each frame and holds it at the
 * end once elapsed passes duration, since Lerp clamps.
 */
using UnityEngine;

[AddComponentMenu("Sam Rivera/PreTween")]
public class PreTween : MonoBehaviour {

	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------
	/// <summary>
	/// The local position the object comes in from on Start and goes back to on Reverse.
	/// </summary>
	public Vector3 from;
	public float duration = 0.5f;

	//----------------------------------------------------------------
	// PRIVATE VARIABLES -------------------------------------------
	//----------------------------------------------------------------
	private Vector3 start;
	private Vector3 end;
	private float elapsed;

	//----------------------------------------------------------------
	// UNITY METHODS ------------------------------------------
	//----------------------------------------------------------------
	public void Start() {
		Play (from, this.transform.localPosition);
	}

	public void Update() {
		elapsed += Time.deltaTime;
		// With duration 0.5 and 0.02 s frames, after 10 frames elapsed is 0.2 and the object is
		// 40% of the way.
		this.transform.localPosition = Vector3.Lerp (start, end, elapsed / duration);
	}

	//----------------------------------------------------------------
	// CLASS METHODS ------------------------------------------
	//----------------------------------------------------------------
	public void Reverse() {
		// Starts from wherever the object is now, so reversing mid-slide goes back from that point
		// and still takes the full duration.
		Play (this.transform.localPosition, from);
	}

	private void Play(Vector3 start, Vector3 end) {
		this.start = start;
		this.end = end;
		this.elapsed = 0.0f;
		this.transform.localPosition = start;
	}
}
