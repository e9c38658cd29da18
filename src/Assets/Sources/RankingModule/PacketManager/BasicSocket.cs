namespace BrateBex.Foundation.Network
{
	using System;
    using System.IO;
    using System.Net.Sockets;
	
	// basic 소켓 베이스 클래스
	internal class BasicSocket
	{
		protected TcpClient m_tcpClient;          // tcp 클라이언트 소켓
		protected NetworkStream m_stream;         // 스트림
		
		protected IOBuffer m_receiveBuffer;		  // 수신 버퍼         
        
		// 기본 생성자
		public BasicSocket()
		{
		}

		// tcp 클라이언트 지정 생성자
		public BasicSocket(TcpClient tcpClient)
		{
			SetClient(tcpClient);
		}

		public void SetClient(TcpClient tcpClient)
		{
			// Every SetClient takes a new pooled receive buffer. Close and GracefulClose hand it
			// back.
			m_receiveBuffer = IOBuffer.Alloc();		
			
			m_tcpClient = tcpClient;

			try
			{
				// 클라이언트로 부터 데이터를 읽기 위해 NetworkStream을 설정한다.
				m_stream = m_tcpClient.GetStream();
			}
			catch (Exception e)
			{
				// Any failure getting the stream, such as an unconnected client, is rethrown as
				// ArgumentException carrying the original text.
				throw new ArgumentException(e.ToString());
			}
		}

		// linger 옵션
		public void Close()
		{
			if(m_tcpClient != null)
			{
				// Linger on with a zero timeout makes the close reset the connection at once
				// instead of draining unsent data.
				System.Net.Sockets.LingerOption lingerOption = 
					new System.Net.Sockets.LingerOption(true, 0);

				m_tcpClient.Client.LingerState = lingerOption;
				m_tcpClient.Client.Close();

				m_tcpClient.Close();
				m_tcpClient = null;

				lock (m_receiveBuffer)
				{
					m_receiveBuffer.ReleaseRef();
					m_receiveBuffer = null;
				}
			}
		}
		
		/// <summary>
		/// Unlike Close, this keeps the default linger behaviour, so queued data can still be
		/// delivered.
		/// </summary>
		public void GracefulClose()
		{
			if( m_tcpClient != null )
			{
				m_tcpClient.Close();
				m_tcpClient = null;
				
				lock (m_receiveBuffer)
				{
					m_receiveBuffer.ReleaseRef();
					m_receiveBuffer = null;
				}
			}
		}

		// 수신 버퍼 프로퍼티
		public IOBuffer Buffer
		{
			get { return m_receiveBuffer; }
		}

		// 수신 버퍼의 내용을 초기화 한다.
		public void ResetReceiveBuffer()
		{
			lock(m_receiveBuffer)
			{
				m_receiveBuffer.Reset();
			}
		}

		// 수신 버퍼를 복제하여 반환한다.
		public IOBuffer GetReceiveBuffer()
		{
			lock(m_receiveBuffer)
			{
				return (IOBuffer)m_receiveBuffer.Clone();
			}
		}

		// 수신 처리와 뷰에 대한 처리를 제공하기 위해 명시적인 읽기 함수 제공
		public int Read(int bytesToRead)
		{
			int bytesRead = 0;
			
			lock(m_receiveBuffer)
			{
				// Appends after the bytes already held, starting at Size. Size + bytesToRead must
				// stay within the 1200-byte array.
				bytesRead = m_stream.Read(m_receiveBuffer.Buffer, m_receiveBuffer.Size, bytesToRead);				
				m_receiveBuffer.Size += bytesRead;
			}
			return bytesRead;
		}

		public void Write(IOBuffer data)
		{
			try
			{
				m_stream.Write(data.Buffer, 0, data.Size);
			}
			catch( System.IO.IOException e )
			{
				throw e;
			}
			catch( Exception e )
			{
				throw new ArgumentException(e.ToString());
			}
		}
	}
}
