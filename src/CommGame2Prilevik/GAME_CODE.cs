/*
 * Enumerates game identifiers as integer codes, with a single game listed.
 */
using UnityEngine;

namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
    internal enum GAME_CODE
    {
        SECOND_WORLD_WAR = 100010001,
    }
}
