/*
 * Answers a news content request with a 4-byte result code and then the content text as a UTF-16
 * string.
 */
namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	using BrateBex.Foundation.Network;
	
	// 뉴스 컨텐츠 응답
	internal class EContentResPacket : SmartPacket
	{
		public uint m_resultCode;
		public string m_event_contents;

		public EContentResPacket() : base()
		{
			m_code = (uint)PACKET_CODE.EVENTCONTENT_RES_PACKET;
		}

		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode4(m_resultCode);
			// On decode, the 2-byte prefix is read as a byte count, so each UTF-16 character takes
			// two of those bytes.
			stream.EncodeStringToUnicode(m_event_contents);
		}

		public override bool DoDecoding(ref ISmartStream stream)
		{
			m_resultCode = stream.Decode4();
			m_event_contents = stream.DecodeUnicodeToString();
			return stream.CheckSignature();
		}
	}
}
