/*
 * Spawns the prefab for GameContants.currentLevel at the world origin when the scene starts.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {

    public Transform[] levelsArray = new Transform[GameContants.Total_Levels];

    void Start () {
        Instantiate(levelsArray[GameContants.currentLevel], new Vector3(0, 0, 0), Quaternion.identity);
    }
}
