/*
 * Show and Stop switch on or off together the renderers found on this object and its children.
 */
using UnityEngine;

//홈런 불꽃 효과
public class fireeffect : MonoBehaviour
{
	public void Show()
	{
		SetEffect(true);
	}

	public void Stop()
	{
		SetEffect(false);
	}

	void SetEffect(bool bShow)
	{
		foreach(Renderer r in GetComponentsInChildren<Renderer>())
			r.enabled = bShow;
	}
}
