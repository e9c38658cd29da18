/*
 * Static helpers for the pitch and the swing. Speeds arrive in km/h and are turned into units per
 * second by ×1000/3600. Static setters store state that later calls read. SetBallName and
 * SetDropVector shape AddBreakBallUpdate, SetBallStartTime feeds GetBallReceiveTime, and fBatWidth
 * and fBatHeight must be set before the hit-angle methods. UnityEngine.Random is shared, so
 * SetRandomSeed makes the later style and speed draws repeat.
 */
using UnityEngine;

public class BaseballPhysics {

	private static float fBallStartTime;
	
	private static string strSavedBallType;
	private static Vector3 v3MaxDrop;
	public static float fBatWidth;
	public static float fBatHeight;
	
	public BaseballPhysics() {
	}
	
	public static void SetRandomSeed(int iSeed) {
		UnityEngine.Random.seed = iSeed;
	}
	
	public static int GetRandomBallStyle(int iNumberOfBallStyle) {
		return UnityEngine.Random.Range(0, iNumberOfBallStyle);
	}
	
	/// <summary>
	/// Only z advances; x and y snap back to the origin each step. At 90 km/h (25 units/s) and a
	/// 0.02 s fixed step, z drops by 0.5.
	/// </summary>
	public static Vector3 GetBallPositionUpdate(Vector3 v3CurrPos, Vector3 v3OriginPos, float fBallSpeed) {
		Vector3 v3BallPos = new Vector3 (v3OriginPos.x, v3OriginPos.y, v3CurrPos.z - fBallSpeed * 1000.0f / 3600.0f * Time.fixedDeltaTime);
		return v3BallPos;
	}
	
	public static void SetBallName(string strBallType) {
		strSavedBallType = strBallType;
	}
	
	public static void SetDropVector(Vector3 v3Input) {
		v3MaxDrop = v3Input;
	}
	
	/// <summary>
	/// Returns an offset, not a position, scaled by sin(π·k·|−3.5−z|/20.5). At z 17 the ratio is 1,
	/// so STRAIGHT (k 0.5) gives the full v3MaxDrop and CURVE (k 0.8) gives about 0.59 of it. At z
	/// −3.5 both give zero. An unknown name yields Vector3.zero.
	/// </summary>
	public static Vector3 AddBreakBallUpdate(Vector3 v3CurrPos) {
		Vector3 v3BreakBallDrop = Vector3.zero;
		
		if (strSavedBallType == "STRAIGHT") {
			v3BreakBallDrop = new Vector3(v3MaxDrop.x*Mathf.Sin(Mathf.PI*0.5f*(Mathf.Abs(-3.5f-v3CurrPos.z)/20.5f)), v3MaxDrop.y*Mathf.Sin(Mathf.PI*0.5f*(Mathf.Abs(-3.5f-v3CurrPos.z)/20.5f)), 0.0f);
		}
		else if (strSavedBallType == "CURVE") {
			v3BreakBallDrop = new Vector3(v3MaxDrop.x*Mathf.Sin(Mathf.PI*0.8f*(Mathf.Abs(-3.5f-v3CurrPos.z)/20.5f)), v3MaxDrop.y*Mathf.Sin(Mathf.PI*0.8f*(Mathf.Abs(-3.5f-v3CurrPos.z)/20.5f)), 0.0f);
		}
		else if (strSavedBallType == "CHANGEUP") {
			if( v3CurrPos.z > 5.0f ) {
				v3BreakBallDrop = new Vector3(0.0f, v3MaxDrop.y*Mathf.Sin(Mathf.PI*0.5f*(Mathf.Abs(-3.5f-v3CurrPos.z)/20.5f)), 0.0f);
			} else {
				// Once close enough, a −8·fixedDeltaTime z term adds extra travel toward the plate
				// on top of GetBallPositionUpdate.
				v3BreakBallDrop = new Vector3(0.0f, v3MaxDrop.y*Mathf.Sin(Mathf.PI*0.5f*(Mathf.Abs(-3.5f-v3CurrPos.z)/20.5f)), -8.0f*Time.fixedDeltaTime);
			}
		}
		else if (strSavedBallType == "SLIDER") {
			float fZ = 0.0f;
			if( v3CurrPos.z > 7.0f) {
				fZ = 0.0f;
			} else {
				fZ = -8.0f * Time.fixedDeltaTime;
			}
			v3BreakBallDrop = new Vector3(v3MaxDrop.x*Mathf.Sin(Mathf.PI*0.8f*(Mathf.Abs(-3.5f-v3CurrPos.z)/20.5f)), v3MaxDrop.y*Mathf.Sin(Mathf.PI*0.8f*(Mathf.Abs(-3.5f-v3CurrPos.z)/20.5f)), fZ);
		}
		else if (strSavedBallType == "SINKER") {
			float fZ = 0.0f;
			if( v3CurrPos.z > 7.0f) {
				fZ = 0.0f;
			} else {
				fZ = -8.0f * Time.fixedDeltaTime;
			}
			v3BreakBallDrop = new Vector3(v3MaxDrop.x*Mathf.Sin(Mathf.PI*0.8f*(Mathf.Abs(-3.5f-v3CurrPos.z)/20.5f)), v3MaxDrop.y*Mathf.Sin(Mathf.PI*0.8f*(Mathf.Abs(-3.5f-v3CurrPos.z)/20.5f)), fZ);
		}
		else if (strSavedBallType == "SPECIAL_BREAK") {
			float fZ = 0.0f;
			if (v3CurrPos.z > 5.0f) {
				fZ = 0.0f;
			} else {
				fZ = -8.0f * Time.fixedDeltaTime;
			}
			v3BreakBallDrop = new Vector3(v3MaxDrop.x * Mathf.Sin(Mathf.PI * 0.5f * (Mathf.Abs(-3.5f - v3CurrPos.z) / 20.5f)), v3MaxDrop.y * Mathf.Sin(Mathf.PI * 0.5f * (Mathf.Abs(-3.5f - v3CurrPos.z) / 20.5f)), fZ);
		} 
		return v3BreakBallDrop;
	}
	
	public static float GetBallSpeedFromBallStyle(int iNumberOfBallStyle, float fSpeedBonus) {
		float fBallSpeed = 0.0f;
		
		// Only the default case exists, so every style draws uniformly from 70 to 100 before the
		// bonus is added.
		switch (iNumberOfBallStyle) {
		default:
				fBallSpeed = UnityEngine.Random.Range(70.0f, 100.0f);
				break;
		}
		return fBallSpeed + fSpeedBonus;
	}

	/// <summary>
	/// With an offset of 0 the acos term is 90°, giving 50°; an offset near +span gives about 140°,
	/// clamped to 80. At or beyond half the bat height, including a zero fBatHeight, the result is
	/// 180.
	/// </summary>
	public static float GetPitchAngleFromHitPoint(Vector3 v3HitPoint, Vector3 v3BallPoint) {
		Vector3 v3Calc = v3BallPoint - v3HitPoint;
		float fBatSpan = fBatHeight/2.0f;
		if (Mathf.Abs(v3Calc.y) < fBatSpan) {
			float fPitchAngle = 140.0f - Mathf.Acos(v3Calc.y/fBatSpan) * Mathf.Rad2Deg;
			if ( fPitchAngle < -10.0f )
				fPitchAngle = -10.0f;
			else if ( fPitchAngle > 80.0f )
				fPitchAngle = 80.0f;
			return fPitchAngle;
		} else {
			return 180.0f;
		}
	}
	
	/// <summary>
	/// Offset 0 gives 0°, +span gives 90° and −span gives −90°. Outside the bat the sign of x picks
	/// ±180.
	/// </summary>
	public static float GetYawAngleFromHitPoint(Vector3 v3HitPoint, Vector3 v3BallPoint) {
		Vector3 v3Calc = v3BallPoint - v3HitPoint;
		float fBatSpan = fBatWidth/2.0f;
		float fYawAngle = 180.0f;
		if (Mathf.Abs(v3Calc.x) < fBatSpan) {
			fYawAngle = 90.0f - Mathf.Acos (v3Calc.x/fBatSpan) * Mathf.Rad2Deg;
		}
		else
		{
			if( v3Calc.x < 0.0f )
				return -fYawAngle;
			else if( v3Calc.x > 0.0f )
				return fYawAngle;
		}

		return fYawAngle;
	}
	
	public static float GetSecondYawAngleFromBallPoint(Vector3 v3HitterPos, Vector3 v3BallPoint) {
		Vector2 v2HitterPos = new Vector2(v3HitterPos.x, v3HitterPos.z);
		Vector2 v2BallPos = new Vector2(v3BallPoint.x, v3BallPoint.z);
		float fDist = Vector2.Distance(v2HitterPos, v2BallPos);
		float fOffset = v3BallPoint.z - v3HitterPos.z;
		// Angle between the hitter-to-ball line and the z axis. It is negative when the ball sits
		// at or beyond the hitter in z. Identical x and z give 0/0, which is NaN.
		float fYawAngle = Mathf.Acos(Mathf.Abs(fOffset)/fDist) * Mathf.Rad2Deg;
		if (fOffset >= 0.0f) {
			return -fYawAngle;
		} else {
			return fYawAngle;
		}
	}
	
	/// <summary>
	/// Returns radians. A ratio of 0.5 gives π/6 ≈ 0.524, and ratios outside ±1 are clamped before
	/// Asin.
	/// </summary>
	public static float GetXPosFromCalculatedBallLocus(float fDist, float fMaxHeight, float fHitPointHeight)
	{
		float fFinalYPos = fHitPointHeight / fMaxHeight;

		if (fFinalYPos > 1.0f) {
			fFinalYPos = 1.0f;
		} else if (fFinalYPos < -1.0f) {
			fFinalYPos = -1.0f;
		}		
		return Mathf.Asin(fFinalYPos);
	}

	/// <summary>
	/// A pitch angle above 67.5 counts as foul.
	/// </summary>
	private static bool GetFoulStateFromPitchAngle(float fAngle) {
		if (fAngle > 67.5f)
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// A yaw magnitude above 45 counts as foul, in either direction.
	/// </summary>
	private static bool GetFoulStateFromYawAngle(float fAngle) {
		if (Mathf.Abs (fAngle) > 45.0f)
			return true;
		else
			return false;
	}
	
	/// <summary>
	/// At 90 km/h the reach time is 0.68 s. A hit 0.5 s late gives 10° (20° per second), and more
	/// than 1 s off returns 180.
	/// </summary>
	public static float GetYawAngleFromTiming(float fHitTime, float fBallSpeed) {
		float fReachTime = GetReachTimeFromBallSpeed(fBallSpeed);
		
		float fOffset = fHitTime - fReachTime;
		if (Mathf.Abs(fOffset) > 1.0f) {
			return 180.0f;
		} else {
			return fOffset * 20.0f;
		}
	}
	
	public static float GetReachTimeFromBallSpeed(float fBallSpeed) {
		float fDist = 17.0f;
		// A zero speed divides by zero and yields infinity.
		return fDist / (fBallSpeed * 1000.0f/3600.0f);
	}

	public static void SetBallStartTime(float fStartTime) {
		fBallStartTime = fStartTime;
	}
	
	public static float GetBallReceiveTime(float fEndTime) {
		return fEndTime - fBallStartTime;
	}

	/// <summary>
	/// The tolerance is iSpeed×1.2. With iSpeed 5 it is 6, so a z gap of 3 gives 0.5. Gaps over the
	/// tolerance return 0, and otherwise the result never falls below 0.1.
	/// </summary>
	public static float GetBallPower(Vector3 v3HitPoint, Vector3 v3BallPoint) {
		float fDefaultPower = GMain.GetInstance().m_CharInfoInstance.iSpeed * 1.2f;
		float fPower = 1.0f - Mathf.Abs(v3HitPoint.z - v3BallPoint.z) / fDefaultPower;
		if (fPower < 0.1f)
			fPower = 0.1f;
		if (Mathf.Abs(v3HitPoint.z - v3BallPoint.z) > fDefaultPower)
			return 0.0f;
		return fPower;
	}
}
