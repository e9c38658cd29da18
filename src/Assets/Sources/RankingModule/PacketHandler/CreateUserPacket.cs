/*
 * Carries a user registration request: a 4-byte result code and then three ASCII strings, each
 * with a 2-byte length prefix. Fields are encoded and decoded in the same fixed order.
 */
namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	using BrateBex.Foundation.Network;
	
	// 사용자 정보 등록 요청
	internal class CreateUserPacket : SmartPacket
	{
		public uint m_resultCode;
		public string m_userID;
		public string m_UDID;
		public string m_Email;

		public CreateUserPacket() : base()
		{
			m_code = (uint)PACKET_CODE.CREATE_USER_PACKET;
		}
		
		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode4(m_resultCode);
			stream.EncodeStringToAnsi(m_userID);
			stream.EncodeStringToAnsi(m_UDID);
			stream.EncodeStringToAnsi(m_Email);
		}

		public override bool DoDecoding(ref ISmartStream stream)
		{
			m_resultCode = stream.Decode4();
			m_userID = stream.DecodeAnsiToString();
			m_UDID = stream.DecodeAnsiToString();
			m_Email = stream.DecodeAnsiToString();
			
			// True only if the signature built up by each decode call matches the one read when
			// the buffer was set.
			return stream.CheckSignature();
		}
	}
}
