/*
 * While the ball component reports a home run, flips matPeople's texture scale between 1.0 and 1.5
 * every 0.2 seconds, which makes the material flicker.
 */
using UnityEngine;

public class HomeRunEffect : MonoBehaviour {
	public Material matPeople;
    public GameObject goBall;

    private PlaySound sndPlay;
	bool bSound;
	float fTempTime;
	int toggleNumber=0;
    BallComponent1 ballCom;
	 
	void Start () {
        ballCom = (BallComponent1)goBall.GetComponent("BallComponent1");
		sndPlay = (PlaySound)Camera.main.GetComponent("PlaySound");
		
	}
	
	// Update is called once per frame
	void Update () {
        if (ballCom.GetHomerunState())
        {
            if (Time.time - fTempTime > 0.2f)
            {
                fTempTime = Time.time;
                if (toggleNumber == 0)
                {
                    // Editing the material itself changes it on every renderer that shares it.
                    matPeople.mainTextureScale = new Vector2(1.0f, 1.0f);
                    toggleNumber = 1; 
                }
                else
                {
                    matPeople.mainTextureScale = new Vector2(1.5f, 1.5f);
                    toggleNumber = 0;
                }
            }
        }
        else
        {
		   if(bSound)
		   {
		  		bSound=false;
		   }
        }
	}
}
