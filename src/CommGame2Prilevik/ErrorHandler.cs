/*
 * Declares a callback type that receives a network error code and returns nothing.
 */
using BrateBex.Foundation.Network;

namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
    internal delegate void ErrorHandler(ERR_CODE errCode);
}
