/*
 * Defines the score-update request and its reply. The request carries a game code, a mode byte, an
 * ANSI user ID, a 64-bit score, and a level and a point; the reply carries a single result code.
 * Each DoDecoding reads fields in the same order DoEncoding writes them. It then returns the
 * stream's signature check, so a change in field order or type must be made on both sides.
 */
using BrateBex.Foundation.Network;

namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	class UpdateScorePacket : SmartPacket
	{
		public UpdateScorePacket()
		{
			m_code = (uint)PACKET_CODE.UPDATE_SCORE_PACKET;
		}
	
		public uint m_gameCode;
		public byte m_gameModeCode;
		public string m_userID;
		public ulong m_score;
		public uint m_level;
		public uint m_point;

		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode4(m_gameCode);
			stream.Encode1(m_gameModeCode);
			stream.EncodeStringToAnsi(m_userID);
			// PrilevikProxyServer fills this with Level in the high 32 bits and Point in the low
			// 32 bits.
			stream.Encode8(m_score);
			stream.Encode4(m_level);
			stream.Encode4(m_point);
		}
		
		public override bool DoDecoding(ref ISmartStream stream)
		{
			m_gameCode = stream.Decode4();
			m_gameModeCode = stream.Decode1();
			m_userID = stream.DecodeAnsiToString();
			m_score = stream.Decode8();
			m_level = stream.Decode4();
			m_point = stream.Decode4();
			
			// The signature check runs after all reads, so a reply whose fields decode but whose
			// layout differs is still rejected.
			return stream.CheckSignature();
		}
	}

	class UpdateScoreResPacket : SmartPacket
	{
		public UpdateScoreResPacket()
		{
			m_code = (uint)PACKET_CODE.UPDATE_SCORE_RES_PACKET;
		}

		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode4(m_resultCode);
		}
		
		public override bool DoDecoding(ref ISmartStream stream)
		{
			m_resultCode = stream.Decode4();
			
			return stream.CheckSignature();
		}

		public uint m_resultCode;
	}
}
