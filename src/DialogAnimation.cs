/*
 * Animates a UI panel with iTween. Each time the panel is enabled it snaps to the local origin and
 * slides in from one of four edges over 2 s. exitAnimation slides it out past one of four edges
 * over 1.25 s and then hides it.
 */
using UnityEngine;

public class DialogAnimation : MonoBehaviour {

	void OnEnable(){
		playAnimation ();
	}

	void playAnimation(){

		// Random.Range(1, 10000) yields 1–9999, so the remainders 0–3 pick a branch almost evenly,
		// and 0 falls to the final else.
		int ranVal = Random.Range(1,10000) % 4;
		gameObject.GetComponent<RectTransform> ().localPosition = new Vector3 (0, 0, 0);
		if (ranVal == 1) {
			iTween.MoveFrom (gameObject, iTween.Hash ("x", 0f, "time", 2.0f));
		} else if (ranVal == 2) {
			iTween.MoveFrom (gameObject, iTween.Hash ("y", 0f, "time", 2.0f));
		} else if (ranVal == 3) {
			iTween.MoveFrom (gameObject, iTween.Hash ("y", Screen.height, "time", 2.0f));
		} else {
			iTween.MoveFrom (gameObject, iTween.Hash ("x", Screen.width, "time", 2.0f));
		}
	}

	public void exitAnimation(){

		int ranVal = Random.Range(1,10000) % 4;

		if (ranVal == 1) {
			// iTween calls hideObject by name when the tween ends, so renaming that method leaves
			// the panel active without any error.
			iTween.MoveTo (gameObject, iTween.Hash ("x", Screen.width*2, "time", 1.25f, "oncomplete", "hideObject"));
		} else if (ranVal == 2) {
			iTween.MoveTo (gameObject, iTween.Hash ("y", -(Screen.height*2), "time", 1.25f, "oncomplete", "hideObject"));
		} else if (ranVal == 3) {
			iTween.MoveTo (gameObject, iTween.Hash ("y", Screen.height*2, "time", 1.25f, "oncomplete", "hideObject"));
		} else {
			iTween.MoveTo (gameObject, iTween.Hash ("x", -(Screen.width*2), "time", 1.25f, "oncomplete", "hideObject"));
		}
	}

	public void hideObject(){
		gameObject.SetActive (false);
	}
}
