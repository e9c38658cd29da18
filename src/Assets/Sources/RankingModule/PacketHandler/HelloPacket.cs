/*
 * Exchanges a version check: a 4-byte result code and then four 2-byte version parts, 12 bytes of
 * field data in all.
 */
namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{	
	using BrateBex.Foundation.Network;
	
	// 버젼 확인 요청 및 응답처리
	internal class HelloPacket : SmartPacket
	{
		public uint m_resultCode;
		public ushort m_ver1;
		public ushort m_ver2;
		public ushort m_ver3;
		public ushort m_ver4;
		
		public HelloPacket() : base()
		{
			m_code = (uint)PACKET_CODE.HELLO_PACKET;
		}

		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode4(m_resultCode);
			// The four version parts are written and read in the same order, from m_ver1 to
			// m_ver4.
			stream.Encode2(m_ver1);
			stream.Encode2(m_ver2);
			stream.Encode2(m_ver3);
			stream.Encode2(m_ver4);
		}

		public override bool DoDecoding(ref ISmartStream stream)
		{
			m_resultCode = stream.Decode4();
			m_ver1 = stream.Decode2();
			m_ver2 = stream.Decode2();
			m_ver3 = stream.Decode2();
			m_ver4 = stream.Decode2();

			return stream.CheckSignature();
		}
	}
}
