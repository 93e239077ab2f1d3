/*
 * Ends the race when a car enters this trigger. The player's car is stopped and effects show, and
 * two seconds later HUD is asked for the level-complete dialog. Opponent cars are only stopped.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class FinishLineController : MonoBehaviour {

	public HUD mHud;
    public GameObject effects;
	void Start(){
		// The flag is reset for each scene, and ChainController reads it to skip its fail dialog
		// once the line is reached.
		GameContants.isTouchEndLine = false;
        if (mHud == null) {
            effects.SetActive(false);
            mHud = GameObject.FindGameObjectWithTag ("HUD").GetComponent<HUD> ();
        }
	}

	void OnTriggerEnter(Collider other){
        if (other.tag == "Player") {
			GameContants.isTouchEndLine = true;
            // The trigger collider must sit two levels below the object that carries
            // RCC_CarControllerV3.
            other.transform.parent.parent.GetComponent<RCC_CarControllerV3> ().canControl = false;
            other.transform.parent.parent.GetComponent<RCC_CarControllerV3> ().enabled = false;
            effects.SetActive(true);
            StartCoroutine(showLevelComplete());
        } else if (other.tag == "opponent")
        {
            other.transform.parent.parent.GetComponent<RCC_AICarController>().enabled = false;
            other.transform.parent.parent.GetComponent<RCC_CarControllerV3>().canControl = false;
            other.transform.parent.parent.GetComponent<RCC_CarControllerV3>().enabled = false;
        }
	}

    private IEnumerator showLevelComplete()
    {
        yield return new WaitForSeconds(2);
        // The state is checked again after the wait, so a pause or fail dialog raised in the
        // meantime is not followed by a complete dialog.
        if (GameContants.currentGameState == (int)GameContants.GameStates.GamePlay)
        {
            mHud.showLevelCompleteDialogWithDelay(1f);
        }
        effects.SetActive(false);
    }
}
