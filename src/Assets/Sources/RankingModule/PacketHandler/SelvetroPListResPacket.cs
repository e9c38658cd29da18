namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	using BrateBex.Foundation.Network;

	// 포인트 목록 응답
	internal class SelvetroPListResPacket : SmartPacket
	{
		public uint m_resultCode;
		public SelvetroPointNode[] m_infos;

		public SelvetroPListResPacket() : base()
		{
			m_code = (uint)PACKET_CODE.CASSPOINTLIST_RES_PACKET;
		}
		
		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode4(m_resultCode);
			if( m_infos != null )
			{
				// The count is a single byte, so at most 255 entries fit; the cast keeps only the
				// low 8 bits of the length.
				stream.Encode1((byte)m_infos.Length);
				
				foreach(SelvetroPointNode info in m_infos)
				{
					stream.Encode4(info.m_rank);
					stream.Encode4(info.m_SelvetroPoint);
					stream.Encode4(info.m_BackNumber);
					stream.EncodeStringToUnicode(info.m_ManName);
					stream.EncodeStringToUnicode(info.m_TeamName);
					stream.EncodeStringToUnicode(info.m_Position);
					stream.EncodeStringToUnicode(info.m_RefreshDate);
				}
			}
			else
			{ 
				// A null list is sent as count 0 and decodes as an empty array, not null.
				stream.Encode1(0);
			}	
		}

		public override bool DoDecoding(ref ISmartStream stream)
		{
			m_resultCode = stream.Decode4();
			
			byte cnt = stream.Decode1();
			m_infos = new SelvetroPointNode[cnt];
			// Each entry is three 4-byte values and four UTF-16 strings, in the same order
			// DoEncoding writes them.
			for(byte i=0; i<cnt; ++i)
			{
				m_infos[i] = new SelvetroPointNode();
				m_infos[i].m_rank = stream.Decode4();
				m_infos[i].m_SelvetroPoint = stream.Decode4();
				m_infos[i].m_BackNumber = stream.Decode4();
				m_infos[i].m_ManName = stream.DecodeUnicodeToString();
				m_infos[i].m_TeamName = stream.DecodeUnicodeToString();
				m_infos[i].m_Position = stream.DecodeUnicodeToString();
				m_infos[i].m_RefreshDate = stream.DecodeUnicodeToString();
			}
	
			return stream.CheckSignature();
		}
	}
}
