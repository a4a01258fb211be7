/*
 * Runs a one-time tutorial in which each step moves and scales a highlight sprite over a target
 * object and shows its text, and each new press advances one step. Completion is saved in
 * PlayerPrefs under tutordone_ plus tutorid, and Start destroys the object at once when that flag
 * is 1.
 */
using UnityEngine;

[AddComponentMenu("Sam Rivera/TutorController")]
public class TutorController : MonoBehaviour {

	//----------------------------------------------------------------
	// CLASSES ------------------------------------------
	//----------------------------------------------------------------
	[System.Serializable]
	public class Instruction {
		public string stepname;
		public GameObject target;
		public float size;
		public string text;
		public bool skip;
	}


	//----------------------------------------------------------------
	// PUBLIC VARIABLES ------------------------------------------
	//----------------------------------------------------------------
	public UISprite tutorsprite;
	public UILabel infolabel;
	public Instruction[] instructions;
	public string tutorid = string.Empty;


	//----------------------------------------------------------------
	// PRIVATE VARIABLES -------------------------------------------
	//----------------------------------------------------------------
	private int tutorindex = 0;
	/// <summary>
	/// Set while a touch or press is held, so one press advances only one step instead of one per
	/// frame.
	/// </summary>
	private bool touching = false;


	//----------------------------------------------------------------
	// UNITY METHODS ------------------------------------------
	//----------------------------------------------------------------
	public void Start() {
		if (PlayerPrefs.GetInt ("tutordone_" + tutorid) == 1) {
			DestroyObject (this.gameObject, 0);
		} else {
			StartTutor (0);
		}
	}

	public void Update() {
		if (Input.touchCount > 0 || Input.GetMouseButtonDown(0)) {
			// True on the last step: with three instructions, Length - 2 is 1, so a press at index
			// 2 ends the tutorial while presses at 0 and 1 go to the next step.
			if (tutorindex > instructions.Length - 2 ) {
				if (!touching) {
					EndTutor ();
				}
			} else {
				if (!touching) {
					StartTutor (tutorindex+1);
				}

			}
			touching = true;
		}
		if (Input.touchCount < 1 || Input.GetMouseButtonUp(0)) {
			touching = false;
		}
	}


	//----------------------------------------------------------------
	// CLASS METHODS ------------------------------------------
	//----------------------------------------------------------------
	public void StartTutor(int index) {
		tutorindex = index;
		tutorsprite.gameObject.SetActive(true);
		infolabel.gameObject.SetActive (true);
		infolabel.text = instructions [index].text;
		iTween.MoveTo(tutorsprite.gameObject, new Vector3(instructions[index].target.transform.position.x,instructions[index].target.transform.position.y,tutorsprite.transform.position.z), 1.0f);
		// The highlight scale is size times 2500 on x and y, so a size of 0.1 gives 250; the z
		// scale is kept.
		iTween.ScaleTo(tutorsprite.gameObject, new Vector3(instructions[index].size*2500.0f,instructions[index].size*2500.0f,tutorsprite.transform.localScale.z), 1.0f);
		// A skip step is replaced by the next step within the same call, so its text never stays
		// on screen.
		if (instructions [index].skip) {
			StartTutor (tutorindex + 1);
		}
	}

	public void EndTutor() {
		tutorsprite.gameObject.SetActive(false);
		infolabel.gameObject.SetActive (false);
		infolabel.text = string.Empty;
		PlayerPrefs.SetInt ("tutordone_" + tutorid, 1);
		// Disabling the component stops Update from handling further presses during the second
		// before destruction.
		this.enabled = false;
		DestroyObject (this.gameObject, 1.0f);
	}
}
