namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	using BrateBex.Foundation.Network;
	
	// 사용자 ID 중복 확인 요청/응답
	internal class CheckUserIDPacket : SmartPacket
	{
		public uint m_resultCode;
		public string m_userID;
		public byte m_isExist;

		public CheckUserIDPacket() : base()
		{
			m_code = (uint)PACKET_CODE.CHECK_USER_ID_PACKET;
		}
		
		/// <summary>
		/// Field order and widths must match DoDecoding: a 4-byte result, an ANSI string, then a
		/// 1-byte flag.
		/// </summary>
		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode4(m_resultCode);
			stream.EncodeStringToAnsi(m_userID);
			stream.Encode1(m_isExist);
		}

		public override bool DoDecoding(ref ISmartStream stream)
		{
			m_resultCode = stream.Decode4();
			m_userID = stream.DecodeAnsiToString();
			m_isExist = stream.Decode1();
			
			// Decoding succeeds only if the signature check passes.
			return stream.CheckSignature();
		}
	}
}
