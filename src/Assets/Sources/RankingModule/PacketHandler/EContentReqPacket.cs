/*
 * Requests one news content item by its index. The payload is a single 4-byte value, and decoding
 * ends with the signature check.
 */
namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	using BrateBex.Foundation.Network;
	
	// 뉴스 컨텐츠 요청
	internal class EContentReqPacket : SmartPacket
	{
		public uint m_contents_index;

		public EContentReqPacket() : base()
		{
			m_code = (uint)PACKET_CODE.EVENTCONTENT_REQ_PACKET;
		}

		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode4(m_contents_index);
		}

		public override bool DoDecoding(ref ISmartStream stream)
		{
			m_contents_index = stream.Decode4();
			return stream.CheckSignature();
		}
	}
}
