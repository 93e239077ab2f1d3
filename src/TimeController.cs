using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The countdown runs only in pro mode. Its start comes from
/// timeRequiredForEachLevel[currentLevel].
/// </summary>
public class TimeController : MonoBehaviour
{
    public int timeRemaining;
    public Text time;

    private WaitForSeconds delay = new WaitForSeconds(1);

    public void StartTimer()
    {
        if(GameContants.isProModeEnabled)
        {
            timeRemaining = GameContants.timeRequiredForEachLevel[GameContants.currentLevel];
            Debug.Log("GameTimer");
            StartCoroutine(showGameTimer());
        }
    }

    IEnumerator showGameTimer()
    {
        // The timer counts down only while currentGameState is GamePlay. In any other state the
        // same value is shown again each second.
        if(GameContants.currentGameState==(int)GameContants.GameStates.GamePlay)
        timeRemaining--;

        // At zero it shows "0:00", sets isVehicleCrashed and stops rescheduling itself.
        // StartAgainTimer resumes it.
        if (timeRemaining <= 0)
        {
            time.text = "0:00";
            GameContants.isVehicleCrashed = true;
            yield return delay;
        }
        else
        {
            // Seconds are zero-padded, so 65 shows as "1:05".
            time.text = (timeRemaining / 60).ToString() + ":" + (timeRemaining % 60).ToString("00");
            yield return delay;
            StartCoroutine(showGameTimer());
        }

    }

    public void StartAgainTimer()
    {
         // The chain may still be running; one chain only, so the timer drops a second a second.
         StopAllCoroutines();
         StartCoroutine(showGameTimer());
    }

 
}
