/*
 * Asks for one game's event list by sending only a 4-byte game code. Decoding reads it back and
 * then verifies the stream signature.
 */
namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	using BrateBex.Foundation.Network;
	
	// 이벤트 목록 요청
	internal class EventReqPacket : SmartPacket
	{
		public uint m_gameCode;

		public EventReqPacket() : base()
		{
			m_code = (uint)PACKET_CODE.EVENTINFO_REQ_PACKET;
		}
		
		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode4(m_gameCode);
		}

		public override bool DoDecoding(ref ISmartStream stream)
		{
			m_gameCode = stream.Decode4();
			return stream.CheckSignature();
		}
	}
}
