/*
 * Sets up a bike as the player or as an AI opponent through setPlayerStatus, tagging it and adding
 * the matching RCC component. During play, props it touches are broken apart into free
 * rigidbodies, and when the player's bike hits an Env object, HUD shows its continue dialog.
 */
using UnityEngine;

public class FutureBikeController : MonoBehaviour {

    public bool isOpponent = false;
    public GameObject vehicleBody;
    int maxVal=0;

    void Start () {

        if (isOpponent)
        {
            gameObject.AddComponent<RCC_AICarController>();
        }
	}

    public void setPlayerStatus(bool isMainPlayer)
    {
        // In free ride only the main player is set up and activated, and other bikes are left
        // untouched.
        if (GameContants.isFreeRideModeEnabled)
        {
            if (isMainPlayer)
            {

                gameObject.tag = "Player";
                vehicleBody.tag = "Player";
                gameObject.AddComponent<RCC_CameraConfig>();
                gameObject.SetActive(true);
            }

        }
        else
        {
            if (isMainPlayer)
            {

                gameObject.tag = "Player";
                vehicleBody.tag = "Player";
                gameObject.AddComponent<RCC_CameraConfig>();
            }
            else
            {
                // Opponent top speed grows with the level: level 4 gives maxVal 110 and a speed of
                // 90–109, while level 0 gives Random.Range(90, 90), which returns 90.
                maxVal = 90 + (GameContants.currentLevel * 5);
                isOpponent = true;
                gameObject.AddComponent<RCC_AICarController>().maximumSpeed = Random.Range(90, maxVal);
                gameObject.tag = "opponent";
                vehicleBody.tag = "opponent";
            }
            gameObject.SetActive(true);

        }

    }

    void Update(){
    }

	void OnTriggerEnter(Collider col){
        if (col.tag == "Props")
        {
            activateAllRigidBodies(col.transform);
		}
	}

	void OnCollisionEnter(Collision collision){
        if (!isOpponent)
        {
            if (collision.gameObject.tag == "Env" && GameContants.currentGameState == (int)GameContants.GameStates.GamePlay)
            {
                // Retagging the object means each Env object raises the continue dialog only once.
                collision.gameObject.tag = "Untagged";
                GameObject.FindGameObjectWithTag("HUD").GetComponent<HUD>().showLevelContinueDialogWithDelay(0.5f);
            }
        }
	}

	void activateAllRigidBodies(Transform pProp)
	{
		// Each pass moves child 0 to the prop's parent, which lowers childCount, so the loop ends;
		// every child needs a Rigidbody.
		while (pProp.childCount > 0) {
            Transform childObj = pProp.GetChild (0);
            childObj.parent = pProp.parent;
            childObj.GetComponent<Rigidbody> ().isKinematic = false;
		}
	}
}
