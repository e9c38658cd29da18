namespace BrateBex.Foundation.Network
{	
	using System;
	using System.Text;

	// stream 에 담긴 바이트를 에러 체커 수행 및 단일 바이트의 형 변환 등의
	// 변경과 그 변경에 문제가 없는 지 검증하는 부분을 담당하는 클래스
	internal class ISmartStream 
	{ 
		/// <summary>
		/// Each Decode call folds its own step into m_signature, so a packet must decode exactly
		/// the fields the sender encoded, in the same order, for CheckSignature to pass.
		/// </summary>
		private uint m_signature;
		private uint m_readSignature;
		
		// 공유되는 자원이 아닌 스레드 로컬로 사용됨
		private IOBuffer m_rawBuf;
		
		public ISmartStream()
		{
		    m_rawBuf = IOBuffer.Alloc ();
		}
		
		public void Dispose()
		{
	    	m_rawBuf.ReleaseRef ();
	    	m_rawBuf = null;
		}
		
		public bool CheckSignature() 
		{
		    return m_signature == m_readSignature;
		}
		
		// stream에서 구조체 단위로 읽어 오는 부분들에 시그너쳐 처리를 수행함
		public byte Decode1()
		{
	    	byte ret = m_rawBuf.Decode1 ();
	    	m_signature = m_signature<<3 ^0xF83D12A7;
	    	return ret;
		}
		
		public ushort Decode2()
		{
	    	ushort ret = m_rawBuf.Decode2 ();
	    	m_signature = m_signature<<5 ^ 0x7A83DE11;
	    	return ret;
		}
		
		public uint Decode4()
		{
	    	uint ret = m_rawBuf.Decode4 ();
	    	m_signature = m_signature<<8 ^ 0xCDFF8135;
	    	return ret;
		}
		
		public ulong Decode8()
		{
	    	ulong ret = m_rawBuf.Decode8 ();
	    	m_signature = m_signature<<8 ^ 0x781FDEA9;
	    	return ret;
		}
		
		public string DecodeAnsiToString()
		{
		    // The length read goes through Decode2, so it adds its own signature step before the
		    // string's step.
		    ushort len = Decode2 ();
		    
		    // len is a byte count. Encoding.ASCII turns bytes above 0x7F into '?'.
		    string str = Encoding.ASCII.GetString (m_rawBuf.DecodeBuffer (len));
		    
		    m_signature = m_signature<<7 ^ 0xABC7794F;
		    m_signature += (uint)len;
		    return str;
		}
		
		public string DecodeUnicodeToString()
		{	    
		    ushort len = Decode2 ();
		    
		    string str = Encoding.Unicode.GetString (m_rawBuf.DecodeBuffer (len));
			
		    m_signature = m_signature<<7 ^ 0xAAC6784E;
		    m_signature += (uint)len;
		    
		    return str;
		}

		public byte[] DecodeBuffer()
		{			
			uint len = Decode4 ();
			byte[] buffer = m_rawBuf.DecodeBuffer ((int)len);
			
			m_signature = m_signature<<9 ^ 0x1945FACE;
			m_signature += len;
			
			return buffer;
		}

		// 서버에서 전달 받은 메시지를 IOBuffer 형태로 버퍼링한다.
		public bool SetBuffer(byte[] buffer, ref uint readed)
		{
			// 헤더 존재여부에 대한 첫 비트 점검, nm network 에서는 24 (0x18)
			if (buffer[0] != (byte)CONSTANT.SS_MAGIC_NUMBER)
			{
				// When the magic byte is missing, nothing is consumed and the caller sees readed
				// as 0.
				readed = 0;
				return false;
			}
			
			// 2,3,4 바이트는 인코딩된 데이터의 크기를 나타냄.
			int _dataSize = (buffer[1]<<16) + (buffer[2]<<8) + buffer[3];

			// seqNo, 그리고 시그너쳐 정보를 포함해서 버퍼에 담기 위해 후처리 수행함
			byte[] bufferWork = new byte[_dataSize];
			// The input must hold the whole frame, otherwise Array.Copy throws ArgumentException.
			Array.Copy (buffer, 4, bufferWork, 0, _dataSize);
			
			readed = (uint)_dataSize + 4;
			
			return UncompressBuffer (bufferWork);
		}
		
		// CompressBuffer 역순으로 수행
		private bool UncompressBuffer(byte[] buffer)
		{
			int offAfterFlag = 4;
			
			// Inner layout: flag byte, 3-byte data size, then seqNo and signature as big-endian
			// 4-byte words, so the data starts at offset 12.
			int dataSize = (buffer[1] << 16) +  (buffer[2] << 8) + buffer[3];
			
			uint seqNo = (uint)(
				      (buffer[offAfterFlag+0]<<24)
				+ (buffer[offAfterFlag+1]<<16)
				+ (buffer[offAfterFlag+2]<<8)
				+ buffer[offAfterFlag+3]);
			offAfterFlag += 4;
			
			m_readSignature = (uint)(
				(buffer[offAfterFlag+0]<<24)
				+ (buffer[offAfterFlag+1]<<16)
				+ (buffer[offAfterFlag+2]<<8)
				+ buffer[offAfterFlag+3]);
			offAfterFlag += 4;
			
			byte[] buff = new byte[dataSize];
			Array.Copy(buffer, offAfterFlag, buff, 0, dataSize);
		
			// Flag bit 0x02 marks an encrypted body, and seqNo is the seed it was encrypted with.
			if((buffer[0] & 0x02) != 0)
			{
				NMCryptor.DecryptedBuffer(ref buff, seqNo);
			}
			
			// The Buffer setter resets the read offset to 0, so decoding starts at the first data
			// byte. Data past 1200 bytes is dropped.
			m_rawBuf.Buffer = buff;

			return true;
		}
	} // end of class ISmartStream
} // end of namespace
