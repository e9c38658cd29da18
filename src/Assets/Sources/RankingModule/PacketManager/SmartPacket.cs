namespace BrateBex.Foundation.Network
{
	using System;
	
	// SmartPacket 추상 클래스
	// IFactoryPacket 인터페이스를 구현하고 있음
	internal abstract class SmartPacket : IFactoryPacket, ISmartPacket
   	{ 
   		protected uint m_code;                  
	    	protected bool m_bCRCCheck;			
    		protected bool m_bEncrypt;
      		private IOBuffer m_encodedBuf;
      		
      		private int m_dataSize;
      		
      		
	    	public SmartPacket()
		{
            		m_code = 0;           
            		m_bCRCCheck = false;  
            		// These defaults go to CompressBuffer: no CRC, encrypted payload.
            		m_bEncrypt = true;
            		// Each packet owns one reference to its send buffer, and Dispose gives it
            		// back.
            		m_encodedBuf = IOBuffer.Alloc(); 
			m_dataSize = 0;
		}

		public void Dispose()
		{
            		m_encodedBuf.ReleaseRef();
            		m_encodedBuf = null;
		}
		
	    	public uint Code 
		{
			get
		    	{ 
				return m_code; 
			}
	    	}
				
		
		// IFactoryPacket 인터페이스 멤버 구현
		public virtual object GetFactoryKey()
		{
			return m_code;
		}

		internal IOBuffer EncodedBuffer
		{
			get
			{
				return m_encodedBuf;
			}
		}

		// 보낼 패킷의 앞부분에 4바이트로 된 코드와 사이즈 정보를 붙여주고,
		// 나머지 데이터에 대하여 인코딩을 수행함,
		// NM 포맷 형식의 바이너리 패킷을 생성하고 이를 m_encodedBuf 에 위치시킴
		public void PrepareSendBuffer()
		{
			// stream 연산시 같이 사용할 stream 클래스 정보
			OSmartStream stream = new OSmartStream();
			
			// 상속 받는 클래스 별로 인코딩 부분 오버라이드
			DoEncoding(ref stream);

			// o stream을 network 포맷 형식의 바이너리 패킷으로 변경
			// o m_encodedBuf에 첫 4 바이트는 길이와 코드, 나머지 바이트는 데이터를 수용
			stream.CompressBuffer(m_bCRCCheck, m_bEncrypt, 0);
			m_dataSize = stream.m_compBuf.Size;

			// The payload starts at offset 4, leaving room for the header written below, so it
			// must fit in 1196 bytes.
			Array.Copy( stream.m_compBuf.Buffer, 0, m_encodedBuf.Buffer, 4, m_dataSize);

			m_code = (uint)GetFactoryKey();
			
			// packet 길이 정보 앞단에 2 바이트
			m_encodedBuf.Buffer[0] = (byte)((m_dataSize & 0xff00) >> 8);
			m_encodedBuf.Buffer[1] = (byte)(m_dataSize & 0xff);  
			
			// packet code 정보 앞단에 2 바이트
			m_encodedBuf.Buffer[2] = (byte)((m_code & 0xff00) >> 8);
			m_encodedBuf.Buffer[3] = (byte)(m_code & 0xff);
			
			// The sent size includes the 4-byte header: 300 data bytes go out as 304.
			m_dataSize += 4;
			m_encodedBuf.Size = m_dataSize;

			// encoding한 stream 클래스 객체 dispose
			stream.Dispose();
		}

		public virtual void DoEncoding(ref OSmartStream stream)
		{}
		
		public virtual bool DoDecoding(ref ISmartStream stream)
		{
			return false;
	    }
	} // end of class SmartPacket
} // end of namespace
