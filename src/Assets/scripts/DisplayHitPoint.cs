using UnityEngine;

//점수판 : 타구 점수와 연속 횟수, 아이콘을 보여준다.
public class DisplayHitPoint : MonoBehaviour
{
	/// <summary>
	/// Each value picks the icon shown by AppearIcon; names follow the hit or item that triggered
	/// it.
	/// </summary>
	public enum ICON_TYPE
	{
		HR_HIT_POLE,
		HR_HIT_FRONTBOARD,
		HR_HIT_ADBOARD,
		HR_HIT_BALLOON,
		HR_HIT_OUTSIDE,
		HR_BREAK,
		HR_DAZE,
		HR_SPEED,
		HR_DOUBLE,
		HR_BATCARD,
		HR_POINTCARD
	};

	public int			m_iPoint;
	public int			m_iCount;
	public bool			m_bShow;
	public bool			m_bShowCount;
	public bool			m_bShowIcon;
	public ICON_TYPE	m_Icon;

	/// <summary>
	/// Count text is shown only for positive counts.
	/// </summary>
	public void Display(int iPoint, int iCount)
	{
		m_iPoint = iPoint;
		m_iCount = iCount;
		m_bShowCount = iCount > 0;
		Appear();
	}

	public void Appear()
	{
		SetShow(true);
	}

	public void Disappear()
	{
		SetShow(false);
		m_bShowCount = false;
		m_bShowIcon = false;
	}

	public void AppearIcon(ICON_TYPE eIcon)
	{
		m_Icon = eIcon;
		m_bShowIcon = true;
	}

	/// <summary>
	/// Toggles every child renderer found by GetComponentsInChildren.
	/// </summary>
	void SetShow(bool bShow)
	{
		m_bShow = bShow;
		foreach(Renderer r in GetComponentsInChildren<Renderer>())
			r.enabled = bShow;
	}
}
