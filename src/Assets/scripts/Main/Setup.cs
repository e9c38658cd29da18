using UnityEngine;

public class Setup : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Every autorotation is disabled so the forced LandscapeLeft orientation stays fixed.
		Screen.autorotateToPortrait = false;
		Screen.autorotateToPortraitUpsideDown = false;
		Screen.autorotateToLandscapeLeft = false;
		Screen.autorotateToLandscapeRight = false;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
	}
	
	// Update is called once per frame
	void Update () {
	}
}
