using System;
using System.Net.Sockets;
using BrateBex.Foundation.Network;


namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	/// <summary>
	/// Frames each message as a 4-byte header (big-endian size, then big-endian code) followed by
	/// size bytes of body. Failures go to ErrHandler if one is set.
	/// </summary>
	class PrilevikSocket : IOSocket
	{
		enum PACKET_MODE
		{
			HEADER,
			DATA
		}
		
		public PrilevikSocket(TcpClient client) : base(client)
		{

			
		}

		private PACKET_MODE			m_packetMode;
		private ushort				m_recvPacketSize;
		private ushort				m_recvPacketCode;
		private RecvPacketHandler	m_recvPacketHandler;
		private ErrorHandler		m_errHandler;
		
		public RecvPacketHandler RecvPacketHandler
		{
			set { m_recvPacketHandler = value; }
		}
		
		public ErrorHandler ErrHandler
		{
			set { m_errHandler = value; }
		}
		
		public void SendPacket(SmartPacket packet)
		{
			packet.PrepareSendBuffer();
			
			// PrepareSendBuffer must run first so that EncodedBuffer holds the encoded packet.
			Write(packet.EncodedBuffer);
		}
		
		protected override void OnReadCompleted(int readBytes)
		{
			ERR_CODE errCode = ERR_CODE.ERR_SUCCESS;
			
			if(readBytes == 0)
			{
				// 접속 종료 (TCP 연결이 끊어졌다.)
				errCode = ERR_CODE.ERR_NETWORK_CONNECTION_CLOSED;
			}
			else if(m_packetMode == PACKET_MODE.HEADER)
			{
				// 헤더를 수신했다.
				errCode = OnRecvPacketHeader();
			}
			else
			{
				// 어떤 패킷의 데이터를 수신했다.
				errCode = OnRecvPacketData();
			}
			
			// If no error handler is set, errors are dropped silently. After a complete packet,
			// this path issues no further read.
			if(errCode != ERR_CODE.ERR_SUCCESS && m_errHandler != null)
			{
				m_errHandler(errCode);
			}
		}
		
		/// <summary>
		/// In this class, this is the only place reading restarts after a full packet has been
		/// handled. A reply therefore has to be sent before the next header is read.
		/// </summary>
		protected override void OnWriteCompleted()
		{
			// 버퍼를 클리어 해준다.
			Buffer.Reset();
			
			// 클라이언트로 부터 받은 패킷을 처리한 다음 여기로 넘어온 경우가
			// 있기 때문에, 수신 패킷 헤더를 (다시) 기다리게 구현해야 한다.
			ERR_CODE errCode = IssueRecvPacketHeader();
			
			if(errCode != ERR_CODE.ERR_SUCCESS && m_errHandler != null)
			{
				m_errHandler(errCode);
			}
		}
		
		protected override void OnIOError(Exception e, bool isReading)
		{
			if(m_errHandler != null)
			{
				if(isReading)
				{
					m_errHandler(ERR_CODE.ERR_NETWORK_IO_READ);
				}
				else
				{
					m_errHandler(ERR_CODE.ERR_NETWORK_IO_WRITE);
				}
			}
		}
		
		// inside
		
		
		private ERR_CODE IssueRecvPacketHeader()
		{
			m_packetMode = PACKET_MODE.HEADER;
		
			// Asks only for the header bytes still missing, so a short read continues where it
			// stopped.
			Read(4-Buffer.Size);
		
			return ERR_CODE.ERR_SUCCESS;
		}
		
		private ERR_CODE IssueRecvPacketData()
		{
			m_packetMode = PACKET_MODE.DATA;
		
			Read(m_recvPacketSize-Buffer.Size);
		
			return ERR_CODE.ERR_SUCCESS;
		}
		
		private ERR_CODE OnRecvPacketHeader()
		{
			if(Buffer.Size < 4)
			{
				return IssueRecvPacketHeader();
			}
			
			// Big-endian: bytes 0x01 0x20 give a size of 288.
			m_recvPacketSize = (ushort)((Buffer.Buffer[0]<<8)+Buffer.Buffer[1]);
			m_recvPacketCode = (ushort)((Buffer.Buffer[2]<<8)+Buffer.Buffer[3]);
		
			 // No new read is issued here, so reception stops after this error.
			 if(m_recvPacketSize < 16)
			 {
				 // 헤더사이즈가 16보다 작은 경우는 없다.
				 // OSmartStream 으로 패킷을 생성하면
				 // 최소 16바이트가 나오기때문.
				return ERR_CODE.ERR_PACKET_SIZE;
			 }
			 
			 // The body must start at index 0, because SetBuffer reads from the start of the
			 // buffer.
			 Buffer.Reset();
			
			return IssueRecvPacketData();
		}
		
		private ERR_CODE OnRecvPacketData()
		{
			ERR_CODE errCode = ERR_CODE.ERR_SUCCESS;
			
			// On a partial body, request only the remaining bytes.
			if(m_recvPacketSize>Buffer.Size)
			{
				// 데이터가 아직 다 오지 않았음.
				return IssueRecvPacketData();
			}
			
			ISmartStream stream = new ISmartStream();
			
			uint n = 0;
			stream.SetBuffer(Buffer.Buffer, ref n);
			
			// n still being 0 means the stream did not accept the buffer.
			if(n != 0)
			{
				SmartPacket packet = (SmartPacket)PacketFactory.Instance.CreateSmartPacket(m_recvPacketCode);
			
				if(packet != null)
				{
					if(packet.DoDecoding(ref stream))
					{
						// 패킷 디코딩이 성공했다.
						// 상위 레이어로 패킷을 전달해야 한다.
				
						if(m_recvPacketHandler != null)
						{
							// 에러 리턴이면, 어플리케이션 레이어 사용자의 무시가 없는 한 연결을 강제로 종료한다. 
							errCode = m_recvPacketHandler(packet);
						}
					}
					else
					{
						// 패킷 디코딩에 실패했다.
						errCode = ERR_CODE.ERR_PACKET_DATA;
					}
					
					// 고립되는 메모리? 없다.
					packet.Dispose();
				}
				else
				{
					// 생성된 패킷 객체가 없음. (팩토리에 등록 실패)
					// 에러만 리턴한다.
					errCode = ERR_CODE.ERR_INVALID_PACKET_CODE;
				}
			}
			else
			{
				// 내부 버퍼 접근실패
				errCode = ERR_CODE.ERR_PACKET_SIZE;
			}
			
			// 패킷 헤더 수신대기 상태로 중복 수신할 (데이터가 남는) 경우는 없지만,
			// 혹시 모를 메모리 데이터 처리 실패 에러에 대해서 메모리 릭을 방지한다.
			stream.Dispose();
			
			return errCode;
		}
	}
}
