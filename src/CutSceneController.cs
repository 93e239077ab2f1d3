/*
 * Runs a level's opening story. After two seconds it either starts the level's Animator state and
 * hides the other controls, or, when the level has no cut-scene object, shows those controls and
 * asks HUD for the objective dialog. Each call to showNextCutSceneText types the next line of the
 * current level's row into a dialog and schedules that dialog to hide. Skipping sets
 * isCutSceneSkiped, which the shared hide coroutine checks before it hands over to HUD and
 * deactivates this object.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CutSceneController : MonoBehaviour {


    public HUD mHUD;
    public GameObject[] otherControls;

    /// <summary>
    /// The array is indexed by GameContants.currentLevel, and a null slot means that level has no
    /// cut scene.
    /// </summary>
    public GameObject[] cutScenes= new GameObject[GameContants.Total_Levels];
    public GameObject cutSceneDialog;
    public GameObject skipBtn;
    public Text cutSceneTxt;

    int currentTextID;
    /// <summary>
    /// Lines are read as [currentLevel, currentTextID], with four columns per level, so a fifth
    /// call for the same level throws IndexOutOfRangeException.
    /// </summary>
    string[,] cutSceneTexts = new string[,]{

        { "The king kidnapped the princess of persia with the help of army!", "If you want to go inside the castle then kill all of them!", "Now, your mission is to escape the princess from king!", string.Empty },
        { "The castle gate will be unlocked from inside. So, you find the way to go inside!", "Use wooden box help you to go inside the castle!", "To cross the barrier of fear and go inside the castle. Best of Luck!", string.Empty },
        { "Finally you reached inside the castle, you are on the track!", "Kill the guards and save your companion!", "First you face the Captain guard because he has the key for lockup!", string.Empty },
        { "Congratulations! Your companion will help you in next task!", "Go inside the building and collects the Declaration of Independence!", string.Empty, string.Empty },
        { "Now, you are under attak of enemies, be ready for a fight!", "They are surrounding around the building.", string.Empty, string.Empty },
        { "Finally you clear the ground area. Now, your next mission is ready for you.", "Takeout all the guards and go inside the Royal area.", string.Empty, string.Empty },
        { "Now you are in Royal area, becareful from enemies!", "He has the keys of Royal presioners, kill and got the key!", "Priest is waiting for your help!", string.Empty },
        { "The Priest is comming with you but he can not support you in fighting!", "This is secret room of castle!", string.Empty, string.Empty },
        { "The Priest and your friend stay here to protect the Treasure Chest!", "He is the Royal Captain guard, kill him to get access of King!", string.Empty, string.Empty },
        { "Its time to say - Do or Die!", string.Empty, string.Empty, string.Empty },

    };

    bool isCutSceneSkiped;


    void Start(){
        SoundManager.Instance.PlayMusic (SoundManager.SoundID.CutSceneBgMusic);
        currentTextID = 0;
        StartCoroutine (StartCutScene ());
    }

    IEnumerator StartCutScene(){
        yield return new WaitForSeconds (2);
        skipBtn.SetActive (true);
        if(cutScenes[GameContants.currentLevel]!=null){
            HideAndShowOtherControls (false);
            this.GetComponent<Animator> ().enabled = true;
            // The parameter name is built from the level number, so level 3 sets "isLevel3", and
            // the Animator controller needs a bool with that exact name.
            this.GetComponent<Animator> ().SetBool ("isLevel" + GameContants.currentLevel, true);
        }else{
            HideAndShowOtherControls (true);
            // With no cut scene, this goes straight to the objective through mHUD.
            mHUD.showLevelObjectiveDialogWithDelay(0.01f);
        }
    }

    void ShowCutSceneDialog(float hideDelay){
        cutSceneDialog.GetComponent<Animator> ().enabled = true;
        cutSceneDialog.SetActive (true);
        StartCoroutine (HideCutSceneDialog (hideDelay));
    }

    IEnumerator HideCutSceneDialog(float delay){

        yield return new WaitForSeconds (delay);

        cutSceneDialog.GetComponent<Animator> ().enabled = false;
        cutSceneDialog.SetActive (false);
        // Zeroing sizeDelta collapses the dialog's rect before it is shown again.
        cutSceneDialog.GetComponent<RectTransform> ().sizeDelta = new Vector2 (0, 0);

        yield return new WaitForSeconds (0.1f);
        cutSceneDialog.SetActive (false);

        // Deactivating this object stops all of its coroutines, so after a skip only the first
        // hide coroutine to reach this point asks HUD for the objective dialog.
        if (isCutSceneSkiped) {
            mHUD.showLevelObjectiveDialogWithDelay (0.1f);
            gameObject.SetActive (false);
        }
    }

    void HideAndShowOtherControls(bool isShowing){
        if (otherControls != null && otherControls.Length > 0) {
            foreach (GameObject _g in otherControls) {
                _g.SetActive (isShowing);
            }
        }
    }

    public void showNextCutSceneText(float hideDelay){
        // The index is read before the increment below, so the first call in a level shows column
        // 0.
        StartCoroutine (StartTextAnimation (cutSceneTexts [GameContants.currentLevel, currentTextID]));
        ShowCutSceneDialog (hideDelay);
        currentTextID++;
    }

    public void SkipCutScene(){
        isCutSceneSkiped = true;
        skipBtn.SetActive (false);
        SoundManager.Instance.PlaySound (SoundManager.SoundID.ButtonClickEffect);
        cutSceneDialog.GetComponent<Animator> ().enabled = false;
        // A 0.1 s hide sends the skip through the same coroutine that hands over to HUD.
        StartCoroutine (HideCutSceneDialog (0.1f));
    }

    IEnumerator StartTextAnimation(string str){
        cutSceneTxt.text = string.Empty;
        // Typing takes 1 s plus 0.05 s per character, so a 40-character line needs 1 + 40 × 0.05 =
        // 3 s, and hideDelay has to cover that for the whole line to show.
        yield return new WaitForSeconds (1);
        for (int i = 0; i < str.Length; i++) {
        // The typing sound plays for every character, spaces included.
        SoundManager.Instance.PlaySound(SoundManager.SoundID.TextTypingEffect);
            cutSceneTxt.text += str [i];
            yield return new WaitForSeconds (0.05f);
        }
    }
}
