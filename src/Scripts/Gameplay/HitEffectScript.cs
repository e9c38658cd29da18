/*
 * InitHitSet rewinds the attached Animation, then plays its default clip anew.
 */
using UnityEngine;

//타격 이펙트
public class HitEffectScript : MonoBehaviour
{
	public void InitHitSet()
	{
		animation.Rewind();
		animation.Play();
	}
}
