using System;
using UnityEngine;

namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	// Version = Big Version + Small Version 
	// Ex)102 : --1-- --02-- <-- big version, small version
	// Ex)1102 : --11-- --02-- <-- big version, small version
	internal enum VERSION : ushort		
	{
		/// <summary>
		/// The ushort backing caps versions at 65535. VER3 1106 means big version 11, small version
		/// 06.
		/// </summary>
		VER1 = 1,
		VER2 = 4,
		VER3 = 1106,
		VER4 = 2801,
	}
}
