/*
 * Scrolls a weather texture across this object's renderer. Start picks speed settings and a shared
 * material from LinkageManager for weather types 0 to 2. AssignTexture then resets the offset,
 * tiles the texture to the object's scale and turns off shadows, and Update adds a fixed step to
 * the offset every frame.
 */
using UnityEngine;

[AddComponentMenu("Sam Rivera/WeatherOverlayController")]
public class WeatherOverlayController : MonoBehaviour {

	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------
	public int weatherType = 0;
	public float speedMultiplier = 0.0f;
	public Vector2 offsetSpeed = Vector2.zero;

	//----------------------------------------------------------------
	// PRIVATE VARIABLES -------------------------------------------
	//----------------------------------------------------------------

	private Vector2 offset = Vector2.zero;
	//----------------------------------------------------------------
	// UNITY METHODS ------------------------------------------
	//----------------------------------------------------------------
	public void Start() {
		// Any other weatherType keeps the Inspector's offsetSpeed and speedMultiplier and the
		// renderer's current material.
		if (this.weatherType == 0) {

			this.offsetSpeed = new Vector2( 0.05f, 0.3f );
			this.speedMultiplier = 2.0f;
			this.gameObject.GetComponent<Renderer> ().sharedMaterial = LinkageManager.instance.textures.weather0;

		}

		if (this.weatherType == 1) {

			this.offsetSpeed = new Vector2( 0.02f, 0.1f );
			this.speedMultiplier = 2.0f;
			this.gameObject.GetComponent<Renderer> ().sharedMaterial = LinkageManager.instance.textures.weather1;

		}

		if (this.weatherType == 2) {

			this.offsetSpeed = new Vector2( 0.1f, 0.01f );
			this.speedMultiplier = 2.0f;
			this.gameObject.GetComponent<Renderer> ().sharedMaterial = LinkageManager.instance.textures.weather2;

		}

		//load texture
		this.AssignTexture();

	}

	//assign texture to weather overlay
	public void AssignTexture() {

		this.gameObject.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex",Vector2.zero);
		// Texture tiling follows the object's local x and y scale, so a quad scaled 4 by 2 repeats
		// the texture four times across and twice down.
		this.gameObject.GetComponent<Renderer>().sharedMaterial.SetTextureScale("_MainTex",new Vector2(this.gameObject.transform.localScale.x,this.gameObject.transform.localScale.y));
		this.gameObject.GetComponent<Renderer> ().castShadows = false;
		this.gameObject.GetComponent<Renderer> ().receiveShadows = false;
		this.gameObject.GetComponent<Renderer> ().enabled = true;
	}

	public void Update() {
		//animate weather
		offset += offsetSpeed / 10.0f * speedMultiplier;
		// The step is per frame, not per second: for type 0 it is 0.05 / 10 * 2 = 0.01 on x and
		// 0.06 on y. Writing to sharedMaterial moves the texture on every renderer that uses that
		// material.
		this.gameObject.GetComponent<Renderer>().sharedMaterial.SetTextureOffset("_MainTex",offset);
	}


}
