using UnityEngine;
using System.Collections.Generic;

[AddComponentMenu("Sam Rivera/SceneryAnimationController")]
public class SceneryAnimationController : MonoBehaviour {



	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------

	public SceneryCameraController sceneryCameraController;
	//store all animations
	public List<Animation> animationList = new List<Animation>();
	public AudioSource questionSpeach = new AudioSource ();
	//----------------------------------------------------------------
	// UNITY METHODS --------------------------------------------
	//----------------------------------------------------------------
	public void Start() {
		//find all the transforms in this object
		//but dont include self
		FindAllAnimations (this.gameObject);
		//find the sceneryCameraController
		//so we can reset it in this class
		sceneryCameraController = GameObject.FindObjectOfType<SceneryCameraController>();


	}



	//----------------------------------------------------------------
	// CLASS METHODS --------------------------------------------
	//----------------------------------------------------------------
	public void FindAllAnimations(GameObject target){
		//loop through all transforms
		//check for the animation componenets
		foreach (Transform t in target.transform) {
			// Only children are searched, so an Animation on this object itself is never
			// collected. The recursion walks every descendant depth-first.
			if (t.gameObject.GetComponent<Animation>() != null) {
				animationList.Add (t.gameObject.GetComponent<Animation>());
			}
			//again find all transforms in this child
			FindAllAnimations (t.gameObject);
		}

		// This runs on every recursive call, leaves included, so it is set even when the object
		// has no children.
		questionSpeach = GameObject.Find ("Scenery_Camera").GetComponent<AudioSource> ();
	}

	public void StopAllAnimations(){

		//loop through all animations and stop them
		for (int i = 0; i < animationList.Count; i++) {
			//stop the animation
			animationList[i].Stop();
		}
	}
	//call this method from your gameobject
	public void PlayAllAnimation() {
		//reset camera to start position
		if (sceneryCameraController != null) {
			// This is null when the scene has no SceneryCameraController, and then only the
			// animations restart.
			sceneryCameraController.ResetToStartPosition ();
		}
		//loop through all animations and play them
		for (int i = 0; i < animationList.Count; i++) {
		//rewind first
			animationList[i].Rewind();
			//than play
		animationList[i].Play();
		}
		// Stopping first makes the narration start again from the beginning instead of carrying
		// on.
		questionSpeach.Stop ();
		questionSpeach.Play ();
	}
}
