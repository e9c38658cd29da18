/*
 * InitHRSet rewinds this object's Animation, then plays its default clip again.
 */
using UnityEngine;

//홈런 이펙트
public class HREffectScript : MonoBehaviour
{
	public void InitHRSet()
	{
		animation.Rewind();
		animation.Play();
	}
}
