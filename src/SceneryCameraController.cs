using UnityEngine;

[AddComponentMenu("Sam Rivera/SceneryCameraController")]
public class SceneryCameraController : MonoBehaviour {

	//----------------------------------------------------------------
	// CLASSES ------------------------------------------
	//----------------------------------------------------------------
	[System.Serializable]
	public class Limits {
		/// <summary>
		/// Limits are degrees applied as Euler angles. With use false, that axis is unbounded.
		/// </summary>
		public bool use = true;
		public float min = -10.0f;
		public float max = 10.0f;
	}


	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------

	public Limits horizontalLimits = new Limits();
	public Limits verticalLimits = new Limits();
	public float movemultiply = 5.0f;
	/// <summary>
	/// Both zoom values are field-of-view degrees. A wider field shows more, so maxZoom caps how
	/// far out the view goes.
	/// </summary>
	public float maxZoom = 60.0f;
	public float minZoom = 40.0f;
	public float zoommultiply = 3.0f;
	public Camera targetCamera;
	private Vector2 touchDownPosition = Vector2.zero;

	//----------------------------------------------------------------
	// PRIVATE VARIABLES -------------------------------------------
	//----------------------------------------------------------------
	private Quaternion startRotation;
	/// <summary>
	/// Accumulated yaw (x) and z rotation (y) in degrees. It starts at zero and
	/// ResetToStartPosition sets it back to zero.
	/// </summary>
	private Vector2 targetPosition;
	//bool to determine when touchdown happens
	//used to check if touchdown happens on the scenery
	private bool touchDown;

	//----------------------------------------------------------------
	// UNITY METHODS ------------------------------------------
	//----------------------------------------------------------------
	public void Start () {
		//check the startposition
		startRotation = this.transform.localRotation;
	}

	/// <summary>
	/// Move and zoom test touchDownPosition as the previous frame left it. It is refreshed after
	/// them.
	/// </summary>
	public void Update () {
		//controll the camera
		MoveControll ();
		ZoomControll ();
		//get the position of touchdown position
		GetTouchDownPosition ();
		//limit zoom
		if (targetCamera.fieldOfView >= maxZoom) {
			targetCamera.fieldOfView = maxZoom;
		}
		if (targetCamera.fieldOfView <= minZoom) {
			targetCamera.fieldOfView = minZoom;
		}
	}

	//----------------------------------------------------------------
	// public METHODS --------------------------------------------
	//----------------------------------------------------------------
	public void GetTouchDownPosition(){
		//only change the position when we first touch down
		if (Input.touchCount > 0) {
			// Only the first frame of a touch sequence is recorded, so a gesture that starts
			// outside the camera rect stays ignored until every finger lifts.
			if (touchDown==false) {
				touchDownPosition = Input.GetTouch(0).position;
			}
			touchDown = true;
		}else {
			touchDown = false;
		}
	}

	//----------------------------------------------------------------
	// CLASS METHODS --------------------------------------------
	//----------------------------------------------------------------
	public void MoveControll() {
		//check for touches
		if (Input.touchCount == 1) {
			// pixelRect is in screen pixels, the same space as touch positions.
			if (targetCamera.pixelRect.Contains(touchDownPosition)) {
				//double check for touch to be moving
				if (Input.GetTouch (0).phase == TouchPhase.Moved) {
					//double check end
					// calculate
					float speed = Time.deltaTime * 100.0f;
					// Integer division truncates: a width of 1024 gives 6, and widths under 150
					// give 0, which stops all movement.
					speed *= (Screen.width / 150);
					// Example at 0.02 s per frame on a 1024-wide screen: speed is 12, so a 10
					// pixel drag adds 10*12*0.02*5 = 12 degrees. Dragging right lowers the yaw.
					Vector2 _currentPosition = Input.GetTouch (0).position;
					// The previous frame's position is rebuilt from this frame's delta.
					Vector2 _lastTouchPosition = Input.GetTouch (0).position - Input.GetTouch (0).deltaPosition;
					//calculate a target position
					this.targetPosition = this.targetPosition + new Vector2 ((_lastTouchPosition.x - _currentPosition.x) * speed * Time.deltaTime, (_currentPosition.y - _lastTouchPosition.y) * speed * Time.deltaTime)*movemultiply;
					//check for horizontal lmiits
					if (horizontalLimits.use) {
						// Limits are only enforced while dragging, and values are hard-clamped
						// rather than eased back.
						if (targetPosition.x > horizontalLimits.max) {
							targetPosition.x = horizontalLimits.max;
						} else if (targetPosition.x < horizontalLimits.min) {
							targetPosition.x = horizontalLimits.min;
						}
					}
					//check for vertical limits
					if (verticalLimits.use) {
						if (targetPosition.y > verticalLimits.max) {
							targetPosition.y = verticalLimits.max;
						} else if (targetPosition.y < verticalLimits.min) {
							targetPosition.y = verticalLimits.min;
						}
					}
					//apply target position
					this.transform.eulerAngles = new Vector3 (0.0f, this.targetPosition.x, this.targetPosition.y);
				}
			}
		} else if (Input.touchCount > 1) {
			// Two-finger panning uses the midpoint of both touches, and both must be moving. Zoom
			// also runs on these same touches in this frame.
			if (targetCamera.pixelRect.Contains(touchDownPosition)) {
				//push with single touch
				if (Input.GetTouch(0).phase == TouchPhase.Moved) {
					//push with single touch
					if (Input.GetTouch(1).phase == TouchPhase.Moved) {
						//calculate
						float speed = Time.deltaTime * 100.0f;
						speed *= (Screen.width / 150);
						Vector2 _currentPosition = (Input.GetTouch(0).position + Input.GetTouch(1).position) / 2.0f;
						Vector2 _lastTouchPosition = ((Input.GetTouch(0).position-Input.GetTouch(0).deltaPosition)+(Input.GetTouch(1).position-Input.GetTouch(1).deltaPosition)) / 2.0f;
						//calcul#ate a target position
						this.targetPosition = this.targetPosition + new Vector2 ((_lastTouchPosition.x - _currentPosition.x) * speed * Time.deltaTime, (_currentPosition.y - _lastTouchPosition.y) * speed * Time.deltaTime)*movemultiply;
						//check for horizontal lmiits
						if (horizontalLimits.use) {
							if (targetPosition.x > horizontalLimits.max) {
								targetPosition.x = horizontalLimits.max;
							} else if (targetPosition.x < horizontalLimits.min) {
								targetPosition.x = horizontalLimits.min;
							}
						}
						//check for vertical limits
						if (verticalLimits.use) {
							if (targetPosition.y > verticalLimits.max) {
								targetPosition.y = verticalLimits.max;
							} else if (targetPosition.y < verticalLimits.min) {
								targetPosition.y = verticalLimits.min;
							}
						}
						//apply target position
						this.transform.eulerAngles = new Vector3 (0.0f, this.targetPosition.x, this.targetPosition.y);
					}
				}
			}
		}
	}
	/// <summary>
	/// Spreading the fingers gives a negative difference and narrows the field of view.
	/// </summary>
	public void ZoomControll(){
		//check tousch for zoom
		if (Input.touchCount > 1) {
			if (targetCamera.pixelRect.Contains(touchDownPosition)) {
				//caclucalte speed
				float speed = Time.deltaTime * 100.0f;
				// Zoom
				if (Input.GetTouch(0).phase == TouchPhase.Moved || Input.GetTouch(1).phase == TouchPhase.Moved) {
					//get distance between two touches
					float touchDeltaMag = (Input.GetTouch(0).position - Input.GetTouch(1).position).magnitude;
					//get distance between two touches in the previous frame
					float prevTouchDeltaMag = ((Input.GetTouch(0).position - Input.GetTouch(0).deltaPosition) - (Input.GetTouch(1).position - Input.GetTouch(1).deltaPosition)).magnitude;
					//calculate delta zoom amount
					float deltaMagnitudeDiff = prevTouchDeltaMag - touchDeltaMag;
					//calculate the zoom
					if ((deltaMagnitudeDiff) > 0.0f && targetCamera.fieldOfView<maxZoom) {
						// This guard only stops stepping from a bound outward. Overshoot past a
						// bound is clamped in Update.
						targetCamera.fieldOfView+=(deltaMagnitudeDiff*zoommultiply*speed*Time.deltaTime);
					}
					if ((deltaMagnitudeDiff) < 0.0f && targetCamera.fieldOfView>minZoom) {
						targetCamera.fieldOfView+=(deltaMagnitudeDiff*zoommultiply*speed*Time.deltaTime);
					}
				}
			}
		}
	}

	/// <summary>
	/// The rotation and targetPosition are restored. Field of view keeps its value.
	/// </summary>
	public void ResetToStartPosition(){
		//rotation
		transform.localRotation = startRotation;
		targetPosition = Vector2.zero;
	}
}
