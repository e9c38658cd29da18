using UnityEngine;

//홈런 배너
public class HRPanel : MonoBehaviour
{
	public void AnimationStart()
	{
		// Rewind first so a replay restarts from the first frame.
		animation.Rewind();
		animation.Play();
	}
}
