namespace BrateBex.Foundation.Network
{
	using System;
    using System.Net.Sockets;
	
	// IO 소켓 클래스
	internal abstract class IOSocket : BasicSocket
	{
		// 비동기 처리 콜백을 위한 멤버 변수들 
		private AsyncCallback m_callbackRead;
		private AsyncCallback m_callbackWrite;


		// 기본 생성자
		public IOSocket() : base()
		{
			// Delegates are built once and reused for every BeginRead and BeginWrite instead of
			// being allocated per call.
			m_callbackRead = new AsyncCallback(ReadCallback);
			m_callbackWrite = new AsyncCallback(WriteCallback);
		}

		// tcp 클라이언트 지정 생성자
		public IOSocket(TcpClient tcpClient) : base(tcpClient)
		{
			m_callbackRead = new AsyncCallback(ReadCallback);
			m_callbackWrite = new AsyncCallback(WriteCallback);
		}


		
		// 수신 콜백 함수
		private void ReadCallback(IAsyncResult ar)
		{
			int readbytes = 0;

			try
			{			
				readbytes = m_stream.EndRead(ar);			

				lock(m_receiveBuffer)
				{
					// BeginRead wrote at Size, so advancing Size keeps the new bytes. A zero count
					// means the peer closed the connection.
					m_receiveBuffer.Size += readbytes;
				}
			}

			catch (Exception e)
			{
				OnIOError(e, true);
				return;
			}
			
			OnReadCompleted(readbytes);	
		}

		// 송신 콜백 함수
		private void WriteCallback(IAsyncResult ar)
		{
			// The buffer passed as state by Write, holding the extra reference taken there.
			IOBuffer writeBuffer = (IOBuffer)ar.AsyncState;
	
			try
			{
				m_stream.EndWrite(ar);				
				
			}

			catch (Exception e)
			{
				OnIOError(e, false);
				return;
			}
			
			finally
			{
				// Runs on both paths, so the write's reference is released even when EndWrite
				// fails. OnWriteCompleted runs only on success.
				writeBuffer.ReleaseRef();
			}	
			
			OnWriteCompleted();			
		}

		// 수신 처리를 하기 위한 비동기 함수
		public void Read(int bytesToRead)
		{
			try
			{
				lock(m_receiveBuffer)
				{
					// Receives into the space after Size. bytesToRead must fit in what remains of
					// the 1200 bytes.
					m_stream.BeginRead(m_receiveBuffer.Buffer, m_receiveBuffer.Size, bytesToRead, m_callbackRead, null);
				}
			}
			catch (Exception e)
			{
				OnIOError(e, true);
			
			}
		}

		// 송신 처리를 하기 위한 비동기 함수
		public void Write(IOBuffer data)
		{
			try
			{
				// Taken before BeginWrite so the caller can release its own reference while the
				// write is still pending.
				data.AddRef();
				m_stream.BeginWrite(data.Buffer, 0, data.Size, m_callbackWrite, data);
			}
			catch (Exception e)
			{
				OnIOError(e, false);
			}
		}

		// 소켓 연결 콜백 함수
		protected virtual void OnConnectCompleted()
		{
		}

		// 수신 완료 콜백 함수
		protected virtual void OnReadCompleted(int readBytes)
		{
		}
		
		// 송신 완료 콜백 함수
		protected virtual void OnWriteCompleted()
		{
		}
		
		// 입출력 오류 콜백 함수 
		protected virtual void OnIOError(Exception e, bool isReading)
		{
		}
	}
}
