/*
 * Loads the scene whose build index is in GameContants.currentScene asynchronously, toggling
 * mStart every frame until the load finishes and the new scene activates.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	public Text mStart;
	int count;

	void Start () {
		StartCoroutine (LevelCoroutine(GameContants.currentScene));
	}

	IEnumerator LevelCoroutine(int sceneIndex){
        AsyncOperation async= SceneManager.LoadSceneAsync (sceneIndex);
		async.allowSceneActivation = true;
		while (!async.isDone) {
            mStart.enabled = !mStart.enabled;
			yield return null;
		}
	}
}
