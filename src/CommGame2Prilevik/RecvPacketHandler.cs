/*
 * Declares a callback type that processes a received packet and reports an error code.
 */
using BrateBex.Foundation.Network;

namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
    internal delegate ERR_CODE RecvPacketHandler(SmartPacket packet);
}
