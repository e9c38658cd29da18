/*
 * Returns the event list: a 4-byte result code, a 1-byte entry count, and then each entry's 2-byte
 * type, UTF-16 title and date, and 4-byte content index.
 */
namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	using BrateBex.Foundation.Network;

	// 이벤트 목록 응답
	internal class EventResPacket : SmartPacket
	{
		public uint m_resultCode;
		public EventListInfo[] m_infos;

		public EventResPacket() : base()
		{
			m_code = (uint)PACKET_CODE.EVENTINFO_RES_PACKET;
		}
		
		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode4(m_resultCode);
			if( m_infos != null )
			{
				// The count is cast to a single byte, so the list length on the wire ranges from 0
				// to 255.
				stream.Encode1((byte)m_infos.Length);
				
				foreach(EventListInfo info in m_infos)
				{
					stream.Encode2(info.m_type);
					stream.EncodeStringToUnicode(info.m_event_title);
					stream.EncodeStringToUnicode(info.m_event_date);
					stream.Encode4(info.m_contents_index);
				}
			}
			else
			{ 
				// A null list is sent as an empty one.
				stream.Encode1(0);
			}	
		}

		public override bool DoDecoding(ref ISmartStream stream)
		{
			m_resultCode = stream.Decode4();
			
			byte cnt = stream.Decode1();
			// The decoder always builds an array, so a count of 0 gives an empty array rather than
			// null.
			m_infos = new EventListInfo[cnt];
			for(byte i=0; i<cnt; ++i)
			{
				m_infos[i] = new EventListInfo();
				m_infos[i].m_type = stream.Decode2();
				m_infos[i].m_event_title = stream.DecodeUnicodeToString();
				m_infos[i].m_event_date = stream.DecodeUnicodeToString();
				m_infos[i].m_contents_index = stream.Decode4();
			}
	
			return stream.CheckSignature();
		}
	}
}
