/*
 * Runs in Awake to place this object at the spawn point of currentLevel, enable that level's child
 * (and, in free ride, its props child) and pick the player vehicle. The vehicle is chosen from
 * this object's children by currentVehicle and is handed to the RCC camera and the HUD.
 */
using UnityEngine;

public class PlayersLevelPosition : MonoBehaviour
{
    public GameObject rccCamera;
    public Transform levels;
    public Transform props;
    public Vector3[] levelPosition = new Vector3[GameContants.Total_Levels];
    public HUD mHUD;
    void Awake()
    {
        transform.position = levelPosition[GameContants.currentLevel];
        levels.GetChild(GameContants.currentLevel).gameObject.SetActive(true);
        if (GameContants.isFreeRideModeEnabled)
        {
            props.GetChild(GameContants.currentLevel).gameObject.SetActive(true);
        }

        // Child i of this transform must be vehicle i and carry a FutureBikeController. Only
        // currentVehicle is marked as the player.
        for (int i=0;i<GameContants.Total_Vehicles;++i)
        {
            if(i!=GameContants.currentVehicle)
            {
                transform.GetChild(i).GetComponent<FutureBikeController>().setPlayerStatus(false);
            }
            else
            {
                rccCamera.GetComponent<RCC_Camera>().playerCar = transform.GetChild(i);
                transform.GetChild(i).GetComponent<FutureBikeController>().setPlayerStatus(true);
                mHUD.mPlayer = transform.GetChild(i).gameObject;
            }
        }
        // The camera is enabled only after its playerCar has been assigned.
        rccCamera.SetActive(true);
    }

  


}
