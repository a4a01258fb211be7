/*
 * Shows a connecting label and loader sprite on Start, then on its first Update begins an additive
 * asynchronous load of the _GameLoader scene and destroys itself; ConnectingSuccesfull is a
 * coroutine doing the same load with a connected label and a reversed loader tween.
 */
using UnityEngine;
using System.Collections;

[AddComponentMenu("Sam Rivera/ServerController")]
public class ServerController : MonoBehaviour {

	public string[] servers;
	public UILabel label;
	public UISprite loadsprite;
	public PreTween loaderTween;
	public bool connectionFailed;
	public bool connected;
	public bool skip;

	public void Start () {
		//set text
		this.label.text = LanguageManager.GetText ("connecting");
		this.connectionFailed = false;
		//activate sprite
		this.loadsprite.enabled = true;
	}

	/// <summary>
	/// Zero-delay destruction lands after this frame's updates, so this body runs once per object.
	/// </summary>
	public void Update() {
		Application.LoadLevelAdditiveAsync ("_GameLoader");
		DestroyObject (this.gameObject,0);
	}

	public IEnumerator ConnectingSuccesfull() {
		// begin the animation
		label.text = LanguageManager.GetText ("connected");
		//start loading the app content
		Application.LoadLevelAdditiveAsync ("_GameLoader");
		//wait 0 seconds
		yield return new WaitForSeconds (0);
		//reverse load transition
		loaderTween.Reverse ();
		//destroy
		DestroyObject (this.gameObject,0);
	}
}
