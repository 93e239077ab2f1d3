/*
 * Watches a hinge joint each frame during play, and once any axis of its reaction force passes
 * ±1000 it lets the joint snap, requests HUD's fail dialog and stops every car in
 * HUD.vehicleControllers. Contact with anything not tagged Env flashes a child spark effect, and
 * isSparking enforces a cooldown between sparks.
 */
using UnityEngine;
using System.Collections;

public class ChainController : MonoBehaviour {

    public HUD mHud;
    public HingeJoint currentHings;
    GameObject particalEffect;
    /// <summary>
    /// This is a per-axis threshold in force units, so a currentForce of (0, 1200, 0) trips it
    /// because y exceeds 1000.
    /// </summary>
    int ForceLimitVal=1000;
    int BreakForceVal = 100;
    int BreakTorqueVal = 1;

    /// <summary>
    /// These waits are cached so every spark cycle reuses them: the effect shows for 0.5 s, then 3
    /// s must pass before the next spark can start.
    /// </summary>
    WaitForSeconds sparkRestDelay = new WaitForSeconds(3);
    WaitForSeconds sparkDelay = new WaitForSeconds(0.5f);

    bool isSparking=false;
    bool isChainedBreak=false;

    void Start(){
        if (mHud == null) {
            mHud = GameObject.FindGameObjectWithTag ("HUD").GetComponent<HUD> ();
        }
        // This applies globally to layers 10 and 9, not just to this object.
        Physics.IgnoreLayerCollision (10, 9);
        // The object needs at least one child, and the first child is taken as the spark effect.
        particalEffect = this.transform.GetChild (0).gameObject;
        particalEffect.SetActive (false);
        isSparking = false;
    }

    void Update(){

        if (!isChainedBreak && currentHings != null && GameContants.currentGameState == (int)GameContants.GameStates.GamePlay) {
            if (currentHings.currentForce.x > ForceLimitVal || currentHings.currentForce.x < -ForceLimitVal || currentHings.currentForce.z > ForceLimitVal || currentHings.currentForce.z < -ForceLimitVal || currentHings.currentForce.y > ForceLimitVal || currentHings.currentForce.y < -ForceLimitVal) {
                if (GameContants.currentGameState == (int)GameContants.GameStates.GamePlay) {
                    // Latching here makes the break, crash sound and fail dialog happen once per
                    // chain.
                    isChainedBreak = true;
                    // A breakForce far below the force just measured lets Unity break the joint on
                    // a following physics step.
                    currentHings.breakForce = BreakForceVal;
                    currentHings.breakTorque = BreakTorqueVal;
                    // After the finish line is reached, a break no longer fails the level.
                    if (!GameContants.isTouchEndLine) {
                        mHud.showLevelFailedDialogWithDelay (1.5f);
                    }
                    SoundManager.Instance.PlaySound (SoundManager.SoundID.VehicleCrash);
                    foreach (GameObject _v in mHud.vehicleControllers) {
                        if (_v.GetComponent<QuardPlayerController> () != null) {
                            _v.GetComponent<QuardPlayerController> ().doDeath();
                        }
                        if (_v.GetComponent<RCC_AICarController> () != null) {
                            _v.GetComponent<RCC_AICarController> ().enabled = false;
                        }
                        // Every listed vehicle must carry RCC_CarControllerV3 or this throws.
                        _v.GetComponent<RCC_CarControllerV3> ().canControl = false;
                    }
                }
            }
        }
    }

    void OnCollisionEnter(Collision col){
        if (!isSparking && col.gameObject.tag != "Env" && !isChainedBreak) {
            isSparking = true;
            particalEffect.SetActive (true);
            StartCoroutine (HideSparkingEffect ());
            if (GameContants.currentGameState == (int)GameContants.GameStates.GamePlay) {
                SoundManager.Instance.PlaySound (SoundManager.SoundID.ChainCrash);
            }
        }
    }

    IEnumerator HideSparkingEffect(){
        yield return sparkDelay;
        particalEffect.SetActive (false);
        yield return sparkRestDelay;
        isSparking = false;
    }

}
