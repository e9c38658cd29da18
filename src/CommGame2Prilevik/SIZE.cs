/*
 * Sets length limits for a 14-character date-time field and lower and upper bounds on user-ID
 * length.
 */
using UnityEngine;


namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
    internal enum SIZE
    {
        DATETIME = 14,		// 'YYYYMMDDmmHHss'	
        USER_ID_MIN = 4,
        USER_ID_MAX = 45,
    }
}
