using UnityEngine;

[AddComponentMenu("Sam Rivera/UIFader")]
public class UIFader : MonoBehaviour {

	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------
	public float duration = 0.5f;

	//----------------------------------------------------------------
	// PRIVATE VARIABLES -------------------------------------------
	//----------------------------------------------------------------
	private UIWidget widget;
	private float from;
	private float to;
	private float time;
	private float elapsed;

	//----------------------------------------------------------------
	// UNITY METHODS ------------------------------------------
	//----------------------------------------------------------------
	/// <summary>
	/// Fades the widget on this object in from 0 to the alpha it had.
	/// </summary>
	public void Start() {
		widget = this.gameObject.GetComponent<UIWidget> ();
		Fade (0.0f, widget.alpha, duration);
	}

	public void Update() {
		elapsed += Time.deltaTime;
		widget.alpha = Mathf.Lerp (from, to, elapsed / time);
	}

	//----------------------------------------------------------------
	// CLASS METHODS ------------------------------------------
	//----------------------------------------------------------------
	/// <summary>
	/// Fades the widget out to 0 over the given seconds.
	/// </summary>
	public void Return(float seconds) {
		Fade (widget.alpha, 0.0f, seconds);
	}

	private void Fade(float from, float to, float seconds) {
		this.from = from;
		this.to = to;
		this.time = seconds;
		this.elapsed = 0.0f;
		widget.alpha = from;
	}
}
