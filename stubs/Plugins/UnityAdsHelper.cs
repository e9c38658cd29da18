// Stand-in for the Unity Ads helper plugin: it shows no ad and credits no points.
using UnityEngine;

public class UnityAdsHelper : MonoBehaviour
{
	public void Show(bool bReward)
	{
	}
}
