/*
 * Randomises the scenery once at start, either by activating one random entry of parts or by
 * moving two of the first three parts onto each other's placement.
 */
using UnityEngine;

public class EnvironmentController : MonoBehaviour {

	public Transform[] parts;
	Vector3 positionTemp;
	public bool isEnvironmentReplace;

	void Start () {
		if (isEnvironmentReplace) {
			parts [Random.Range (0, 1000) % parts.Length].gameObject.SetActive (true);
		} else {
			// This branch needs at least three parts, and when both picks are equal the layout is
			// left as it is.
			int ranVal1 = Random.Range (0, 10000) % 3;
			int ranVal2 = Random.Range (0, 10000) % 3;
			if (ranVal1 != ranVal2) {
				positionTemp = parts [ranVal1].position;
				parts [ranVal1].localPosition = parts [ranVal2].localPosition;
				parts [ranVal2].localPosition = positionTemp;
			}
		}
	}

}
