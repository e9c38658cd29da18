using UnityEngine;

public class PickRayScript : MonoBehaviour {

	private GameObject m_RefHorizonObj=null;
	private GameObject m_RefVerticalObj=null ;
	
	private LayerMask m_HlayerMask = -1;		//수평 레이어 마스크
	private LayerMask m_VlayerMask = -1;		//수직 레이어 마스크
	private float m_AddPosXX=-5.8f;
	private float m_AddPosYY=-0.8f;

	void Start () {
	
		m_RefHorizonObj = GameObject.Find( "HorizonObj" ) ;
		m_RefVerticalObj = GameObject.Find( "VerticalObj" ) ;
		
		// Start must run before the getters. Until then both masks are -1 (all layers) and the
		// reference objects are null.
		m_HlayerMask = 1<<LayerMask.NameToLayer( "MyHorizonObj" ) ;		//수평 레이어마스크를 설정해준다. 레이캐스트 충돌판정에 쓰인다.
		m_VlayerMask = 1<<LayerMask.NameToLayer( "MyVerticalObj" ) ;		//수직 레이어마스크를 설정해준다. 레이캐스트 충돌판정에 쓰인다.

		m_AddPosXX = -5.8f;
		m_AddPosYY = -0.8f;
	}
	
	// Update is called once per frame
	void Update () {
	}

	#region Value Functions
	
	/// <summary>
	/// Only x in [-5.8, -4.2] is cast. Outside that range, or when nothing on the horizontal layer
	/// is hit, the zero vector is returned.
	/// </summary>
	public Vector3 GetHorizonVec( float a_HValue )				//레이값을 입력받아서 레이 캐스트를 쏴준다. ( X값 적용 )
	{
		Vector3 vVector = Vector3.zero;

		if( a_HValue < m_AddPosXX )
		{
			return vVector;	
		}

		if( -4.2f < a_HValue )
		{
			return vVector;	
		}

		Vector3 vPos = new Vector3( a_HValue, 0, -10f );
		Vector3 vRay = Vector3.forward;

		RaycastHit HhitInfo = new RaycastHit();

		if( Physics.Raycast( vPos, vRay, out HhitInfo, float.PositiveInfinity, m_HlayerMask.value ) )
		{
			// Taking y from the hit point keeps the normal flat, so the reflection has no y
			// component.
			Vector3 HTo = new Vector3( m_RefHorizonObj.transform.position.x, HhitInfo.point.y, m_RefHorizonObj.transform.position.z );
			Vector3 vHorizonFrom = Vector3.Normalize( HTo - HhitInfo.point );

			// Example: the normal (-0.6, 0, -0.8) turns forward (0, 0, 1) into (-0.96, 0, -0.28).
			Vector3 vHTarget =  Vector3.Reflect( vRay, vHorizonFrom );

			vHTarget = Vector3.Normalize( vHTarget );

			vVector = vHTarget;
		}

		return vVector;
	}

	/// <summary>
	/// Works like GetHorizonVec for y in [-0.8, 0.8], cast from x = 5. Here the normal points at
	/// the full object position, so it may tilt in y.
	/// </summary>
	public Vector3 GetVerticalVec( float a_VValue ) 			//레이값을 입력받아서 레이 캐스트를 쏴준다. ( Y값 적용 )
	{

		Vector3 vVector = Vector3.zero;

		if( a_VValue < m_AddPosYY )
		{
			return vVector;	
		}

		if( 0.8f < a_VValue )
		{
			return vVector;	
		}

		Vector3 vPos =  new Vector3( 5, a_VValue, -10f );
		Vector3 vRay = Vector3.forward;

		RaycastHit VhitInfo = new RaycastHit();

		if( Physics.Raycast( vPos, vRay, out VhitInfo, float.PositiveInfinity, m_VlayerMask.value ) )
		{ 
			Vector3 VTo = m_RefVerticalObj.transform.position;

			Vector3 vVerticalFrom = Vector3.Normalize( VTo - VhitInfo.point );		//### 충돌 지점에서 수직 오브젝트 위치쪽으로의 방향 벡터를 구해준다.

			Vector3 vVtarget =  Vector3.Reflect( vRay, vVerticalFrom );					//### VTarget는 vRay와 vVerticalFrom를 반사시킨 벡터이다.

			vVtarget = Vector3.Normalize( vVtarget );									//### vVtarget을 정규화(1로 만드는 것) 시킨다.

			vVector = vVtarget;
		}
	
		return vVector;
	}
	
	#endregion
}
