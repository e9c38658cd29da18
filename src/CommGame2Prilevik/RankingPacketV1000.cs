/*
 * Defines info holders whose property setters record in a bit mask which fields were set, the
 * ranking request and reply packets, and a singleton proxy that makes blocking request/reply calls
 * over one shared TCP connection. Each public call takes m_lockSocket and reuses or opens the
 * socket, with a hello handshake on each new connection. It sends one packet and waits on
 * m_eventTimeout. The receive callback copies the reply into shared fields and then sets that
 * event, after which the caller checks the reply code and takes the result. Initialize must come
 * first. A timeout or socket error closes the socket, so the next call reconnects.
 */
using System;
using System.Net.Sockets;
using System.Threading;
using BrateBex.Foundation.Network;

namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{	
	/// <summary>
	/// Base for the info holders: m_dataFlag keeps one bit per field set through a property, and
	/// each subclass assigns its own bits.
	/// </summary>
	public abstract class ObjectInfo
	{
		protected ObjectInfo ()
		{
		}
		
		protected uint m_dataFlag;
	}

	public class UserInfo : ObjectInfo 
	{
		public UserInfo() : base()
		{
		}
		
		private	string m_userID;
		
		public string UserID
		{
			get { return m_userID;}
			// A null value is ignored and leaves the ID and its flag as they were; a length
			// outside USER_ID_MIN..USER_ID_MAX throws before anything is stored.
			set 
			{
				if(value == null)
				return;
				else if(value.Length < (int)SIZE.USER_ID_MIN || value.Length > (int)SIZE.USER_ID_MAX)
				{
					throw new ArgumentException("Invalid size : ID");
				}
				
				m_userID = value;
				
				m_dataFlag |= 0x00000001;
			}
		}
		
		public bool IsUserIDValid
		{
			get { return (m_dataFlag & 0x00000001) >0?true:false; }
		}
		
		public void InvalidateUserID()
		{
			// Clears only bit 0x1; the stored ID string is kept.
			m_dataFlag &= 0xFFFFFFFE;
		}
	
		/// <summary>
		/// These two fields are plain and are not tracked by the flag mask.
		/// </summary>
		public string m_UDID;
		public string m_sEmail;
	}

	/// <summary>
	/// Flag bits: 0x1 rank, 0x2 user info, 0x4 level, 0x8 point; each setter sets its bit, and each
	/// Invalidate method clears it with a mask that keeps the others.
	/// </summary>
	public class UserRankingInfo : ObjectInfo
	{
		public UserRankingInfo()
		{
			
		}
		
		uint m_rank;
		
		public uint Rank
		{
			get { return m_rank;}
			set 
			{
				m_rank = value;
				m_dataFlag |= 0x00000001;
			}
		}
		
		public bool isRankValid
		{
			get { return (m_dataFlag & 0x00000001) >0?true:false; }
		}

		UserInfo m_userInfo;
		
		public UserInfo UserInfo
		{
			get { return m_userInfo;}
			set 
			{
				// Assigning null is ignored, so this property cannot be reset to null once set.
				if(value != null)
				{
					m_userInfo = value;
					
					m_dataFlag |= 0x00000002;
				}
			}
		}
		
		public bool IsUserInfoValid
		{
			get { return (m_dataFlag & 0x00000002) >0?true:false; }
		}

		uint m_level;
		
		public uint Level
		{
			get { return m_level;}
			set 
			{
				// Level is limited to 31 bits and throws above 0x7FFFFFFF before storing; the
				// proxy shifts it into the high half of the 64-bit score.
				if(value > 0x7FFFFFFF)
				{
					throw new ArgumentException("Invalid value : Level");
				}
				
				m_level = value;
				
				m_dataFlag |= 0x00000004;
			}
		}
		
		public bool IsLevelValid
		{
			get { return (m_dataFlag & 0x00000004) >0?true:false; }
		}

		uint m_point;
		
		public uint Point
		{
			get { return m_point;}
			set 
			{
				m_point = value;
				
				m_dataFlag |= 0x00000008;
			}
		}
		
		/// <summary>
		/// Reports bit 0x8, the bit set by Point.
		/// </summary>
		public bool IsScoreValid
		{
			get { return (m_dataFlag & 0x00000008) >0?true:false; }
		}

		public void InvalidateRank()
		{
			m_dataFlag &= 0xFFFFFFFE;
		}

		public void InvalidateUserInfo()
		{
			m_dataFlag &= 0xFFFFFFFD;
		}
	
		public void InvalidateLevel()
		{
			m_dataFlag &= 0xFFFFFFFB;
		}
		
		public void InvalidatePoint()
		{
			m_dataFlag &= 0xFFFFFFF7;
		}	
	}
	
	/// <summary>
	/// Plain field holder; no member here sets a bit in m_dataFlag.
	/// </summary>
	public class EventListInfo : ObjectInfo
	{
		public EventListInfo()
		{
			
		}
	
		public ushort m_type;
		public string m_event_title;
		public string m_event_date;
		public uint m_contents_index;
	}

	public class SelvetroPointNode : ObjectInfo
	{
		public SelvetroPointNode()
		{
		}
	
		public uint m_rank;
		public uint m_SelvetroPoint;
		public uint m_BackNumber;
		
		public string m_ManName;
		public string m_TeamName;
		public string m_Position;
		public string m_RefreshDate;
	}

	/// <summary>
	/// Sends the game code, the mode byte and the ANSI user ID, in that order.
	/// </summary>
	class RankingReqPacket : BrateBex.Foundation.Network.SmartPacket
	{
		public RankingReqPacket()
		{
			m_code = (uint)PACKET_CODE.RANKING_REQ_PACKET;
		}
		
		public uint m_gameCode;
		public byte m_gameModeCode;
		public string m_userID;
		
		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode4(m_gameCode);
			stream.Encode1(m_gameModeCode);
			stream.EncodeStringToAnsi(m_userID);
		}
		
		public override bool DoDecoding(ref ISmartStream stream)
		{
			m_gameCode = stream.Decode4();
			m_gameModeCode = stream.Decode1();
			m_userID = stream.DecodeAnsiToString();
			
			return stream.CheckSignature();
		}
	}
	
	class RankingResPacket : SmartPacket
	{
		public RankingResPacket()
		{
			m_code = (uint)PACKET_CODE.RANKING_RES_PACKET;
		}
		
		public uint				m_resultCode;
		public UserRankingInfo[] m_infos;
		
		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode4(m_resultCode);
			
			// A null array is encoded as a count of zero, so the receiver decodes an empty array,
			// not null.
			if(m_infos != null)
			{
				// The count is one byte holding only the low 8 bits of the length, while the loop
				// below writes every entry.
				stream.Encode1((byte)m_infos.Length);
				
				foreach(UserRankingInfo info in m_infos)
				{
					stream.Encode4(info.Rank);
					// Each entry must have UserInfo set; a null UserInfo throws here.
					stream.EncodeStringToAnsi(info.UserInfo.UserID);
					stream.Encode4(info.Level);
					stream.Encode4(info.Point);
				}
			}
			else
			{
				stream.Encode1(0);
			}
		}
		
		public override bool DoDecoding(ref ISmartStream stream)
		{
			
			m_resultCode = stream.Decode4();
			
			byte n = stream.Decode1();
			
			// An array is always allocated, and it is empty when n is 0.
			m_infos = new UserRankingInfo[n];
			
			for(byte i=0; i < n; i++)
			{
				// 포맷을 먼저 할당
				m_infos[i] = new UserRankingInfo();
				// UserInfo is created first so that the UserID assignment below has an object;
				// that setter and the Level setter throw on out-of-range decoded values.
				m_infos[i].UserInfo = new UserInfo();
				
				m_infos[i].Rank = stream.Decode4();
				m_infos[i].UserInfo.UserID = stream.DecodeAnsiToString();
				m_infos[i].Level = stream.Decode4();
				m_infos[i].Point = stream.Decode4();
			}
			
			return stream.CheckSignature();
		}
	}

	/// <summary>
	/// All public methods return 0 on success or an error code, and each waits for at most
	/// m_socketTimeout per connect and per reply.
	/// </summary>
	public class PrilevikProxyServer
	{
		// 생성
	
		private ManualResetEvent 	m_eventTimeout 	= new ManualResetEvent(false);
		private string 				m_lockSocket 		= "lock_socket";
		private bool 				m_bInitialized;
		private string				m_serverIp;
		private int					m_serverPort;
		/// <summary>
		/// Milliseconds passed to WaitOne, both for the connect and for each reply.
		/// </summary>
		private int					m_socketTimeout;
		private PrilevikSocket			m_socket;
		/// <summary>
		/// Reply fields are written by OnRecvPacket on the receive path and read by the waiting
		/// public call after the event is set.
		/// </summary>
		private uint				m_resultCode;
		private PACKET_CODE			m_packetCode;
		private UserRankingInfo[]	m_userRankingInfos;
		private EventListInfo[]		m_eventListInfos;
		private SelvetroPointNode[]		m_SelvetroPointList;
		private string				m_event_content;
		private byte				m_isUserIDExist;
		private AsyncCallback		m_callbackConnect;
		/// <summary>
		/// Set only by ConnectCallback after EndConnect succeeds.
		/// </summary>
		private ManualResetEvent 	m_eventConnect = new ManualResetEvent(false);
		
		private PrilevikProxyServer()
		{
			// One callback delegate is created here and reused for every connect attempt.
			m_callbackConnect = new AsyncCallback(ConnectCallback);
		}
	
		private static volatile PrilevikProxyServer m_instance;

		private static object m_syncRoot = new Object();
		
		/// <summary>
		/// Double-checked lock: the volatile field lets the first null test skip the lock once the
		/// instance exists.
		/// </summary>
		public static PrilevikProxyServer Instance
		{
			get
			{
				if (m_instance == null)
				{
					lock (m_syncRoot)
					{
						if (m_instance == null)
						{
							m_instance = new PrilevikProxyServer();
						}
					}
				}

				return m_instance;
			}
		}	
		
		/// <summary>
		/// Only stores settings and marks the proxy ready; no connection is made here and the
		/// result is always 0.
		/// </summary>
		public uint Initialize(
		string serverIp, 
		int serverPort, 
		int methodTimeout)
		{
			lock(m_lockSocket)
			{
				m_serverIp = serverIp;
				m_serverPort = serverPort;
				m_socketTimeout = methodTimeout;
				
				m_bInitialized = true;
			}
			
			return 0;
		}

		/// <summary>
		/// Closes the current socket, if any; after this every public call returns
		/// ERR_API_INVALID_STATE until Initialize runs again.
		/// </summary>
		public void Uninitialize()
		{
			lock(m_lockSocket)
			{
				if(m_socket != null)
				{
					// 사볼 소켓을 종료한다.
					m_socket.GracefulClose();
					m_socket = null;
				}
			
				m_bInitialized = false;
			}
		}

		public uint UpdateRankingData(
			uint			gameCode,
			byte			gameModeCode,
			UserRankingInfo info
		)
		{
			//랭킹 점수를 업데이트 한다.
			uint errCode = 0;
		
			if(m_bInitialized)
			{
				lock(m_lockSocket)
				{
					// 패킷을 생성한다.
					UpdateScorePacket packet = new UpdateScorePacket();
				
					packet.m_gameCode = gameCode;
					packet.m_gameModeCode = gameModeCode;
					packet.m_userID = info.UserInfo.UserID;
					// For example, Level 3 and Point 500 give 3 × 2^32 + 500 = 12884902388.
					packet.m_score = (((ulong)info.Level << 32) + (ulong)info.Point);
					packet.m_level = info.Level;
					packet.m_point = info.Point;
				
					// 서버에 연결한다.
					PrilevikSocket socket = GetConnectedSocket(ref errCode);
		
					if(socket == null)
					{
						errCode = (uint)ERR_CODE.ERR_API_NETWORK_CONNECTION_FAILED;
					}
					else if(errCode == 0)
					{
						// 패킷을 전송한다.
						errCode = SendSmartPacket(socket, packet);
					
						if(errCode == 0)
						{
							// 서버로 부터 응답을 받는다.
							if(m_packetCode == PACKET_CODE.UPDATE_SCORE_RES_PACKET)
							{
								// 성공
								errCode = m_resultCode;
							}
							else
							{
								// 실패
								errCode = (uint)ERR_CODE.ERR_API_UNEXPECTED_PRILEVIK_RESPONSE;
							}
						}
					}
				
					// The request packet is disposed on every path while the lock is still held.
					packet.Dispose();
				}
			}
			else
			{
				errCode = (uint)ERR_CODE.ERR_API_INVALID_STATE;
			}
			
			return errCode;
		}
		
		public uint GetRankingInfo(
			uint		gameCode,
			byte		gameModeCode,
			UserInfo	info,
			ref UserRankingInfo[] 	infos
		)
		{
			uint errCode = 0;
		
			if(m_bInitialized)
			{
				lock(m_lockSocket)
				{
					// 패킷을 생성한다.
					RankingReqPacket packet = new RankingReqPacket();
				
					packet.m_gameCode = gameCode;
					packet.m_gameModeCode = gameModeCode;
					packet.m_userID = info.UserID;
				
					// 서버에 연결한다.
					PrilevikSocket socket = GetConnectedSocket(ref errCode);
				
					if(socket == null)
					{
						errCode = (uint)ERR_CODE.ERR_API_NETWORK_CONNECTION_FAILED;
					}
					else if(errCode == 0)
					{
						// 패킷을 전송한다.
						errCode = SendSmartPacket(socket, packet);
						
						if(errCode == 0)
						{
							// 서버로 부터 응답을 받는다.
							if(m_packetCode == PACKET_CODE.RANKING_RES_PACKET)
							{
								// 성공
								errCode = m_resultCode;
								// The array is handed to the caller and the shared field is
								// cleared, so a later call cannot return this list again.
								infos = m_userRankingInfos;
								m_userRankingInfos = null;
							}
							else
							{
								// 실패
								errCode = (uint)ERR_CODE.ERR_API_UNEXPECTED_PRILEVIK_RESPONSE;
							}
						}
					}
				
					packet.Dispose();
				}
			}
			else
			{
				errCode = (uint)ERR_CODE.ERR_API_INVALID_STATE;
			}
			
			return errCode;
		}
		
		public uint GetEventInfo(
			uint		gameCode,
			byte		gameModeCode,
			ref EventListInfo[] 	infos
		)
		{
			uint errCode = 0;
		
			if(m_bInitialized)
			{
				lock(m_lockSocket)
				{
					// 패킷을 생성한다.
					EventReqPacket packet = new EventReqPacket();
				
					// 서버에 연결한다.
					PrilevikSocket socket = GetConnectedSocket(ref errCode);
				
					if(socket == null)
					{
						errCode = (uint)ERR_CODE.ERR_API_NETWORK_CONNECTION_FAILED;
					}
					else if(errCode == 0)
					{
						// 패킷을 전송한다.
						errCode = SendSmartPacket(socket, packet);
						
						if(errCode == 0)
						{
							// 서버로 부터 응답을 받는다.
							if(m_packetCode == PACKET_CODE.EVENTINFO_RES_PACKET)
							{
								// 성공
								errCode = m_resultCode;
								// The event list is handed to the caller and the shared field is
								// cleared, as in GetRankingInfo.
								infos = m_eventListInfos;
								m_eventListInfos = null;
							}
							else
							{
								// 실패
								errCode = (uint)ERR_CODE.ERR_API_UNEXPECTED_PRILEVIK_RESPONSE;
							}
						}
					}
				
					packet.Dispose();
				}
			}
			else
			{
				errCode = (uint)ERR_CODE.ERR_API_INVALID_STATE;
			}
			
			return errCode;
		}
		
		public uint GetEventContent(
			uint		gameCode,
			uint		Content_Idx,
			ref string 	EContent
		)
		{
			uint errCode = 0;
		
			if(m_bInitialized)
			{
				lock(m_lockSocket)
				{
					// 패킷을 생성한다.
					EContentReqPacket packet = new EContentReqPacket();
				
					packet.m_contents_index = Content_Idx;
				
					// 서버에 연결한다.
					PrilevikSocket socket = GetConnectedSocket(ref errCode);
				
					if(socket == null)
					{
						errCode = (uint)ERR_CODE.ERR_API_NETWORK_CONNECTION_FAILED;
					}
					else if(errCode == 0)
					{
						// 패킷을 전송한다.
						errCode = SendSmartPacket(socket, packet);
						
						if(errCode == 0)
						{
							// 서버로 부터 응답을 받는다.
							if(m_packetCode == PACKET_CODE.EVENTCONTENT_RES_PACKET)
							{
								// 성공
								errCode = m_resultCode;
								// The content string is handed over and the shared field is
								// cleared.
								EContent = m_event_content;
								m_event_content = null;
							}
							else
							{
								// 실패
								errCode = (uint)ERR_CODE.ERR_API_UNEXPECTED_PRILEVIK_RESPONSE;
							}
						}
					}
				
					packet.Dispose();
				}
			}
			else
			{
				errCode = (uint)ERR_CODE.ERR_API_INVALID_STATE;
			}
			
			return errCode;
		}
		
		public uint GetSelvetroPointList(
			uint		gameCode,
			byte		RankType,
			byte		PageIndex,
			ref SelvetroPointNode[] 	infos
		)
		{
			uint errCode = 0;
		
			if(m_bInitialized)
			{
				lock(m_lockSocket)
				{
					// 패킷을 생성한다.
					SelvetroPListReqPacket packet = new SelvetroPListReqPacket();
				
					packet.m_RankType = RankType;
					packet.m_PageIndex = PageIndex;
				
					// 서버에 연결한다.
					PrilevikSocket socket = GetConnectedSocket(ref errCode);
				
					if(socket == null)
					{
						errCode = (uint)ERR_CODE.ERR_API_NETWORK_CONNECTION_FAILED;
					}
					else if(errCode == 0)
					{
						// 패킷을 전송한다.
						errCode = SendSmartPacket(socket, packet);
						
						if(errCode == 0)
						{
							// 서버로 부터 응답을 받는다.
							if(m_packetCode == PACKET_CODE.CASSPOINTLIST_RES_PACKET)
							{
								// 성공
								errCode = m_resultCode;
								// The point list is handed over and the shared field is cleared.
								infos = m_SelvetroPointList;
								m_SelvetroPointList = null;
							}
							else
							{
								// 실패
								errCode = (uint)ERR_CODE.ERR_API_UNEXPECTED_PRILEVIK_RESPONSE;
							}
						}
					}
				
					packet.Dispose();
				}
			}
			else
			{
				errCode = (uint)ERR_CODE.ERR_API_INVALID_STATE;
			}
			
			return errCode;
		}

		public uint CreateUser(
			UserInfo info
		)
		{
			uint errCode = 0;
		
			if(m_bInitialized)
			{
				lock(m_lockSocket)
				{
					// 패킷을 생성한다.
					CreateUserPacket packet = new CreateUserPacket();
				
					packet.m_userID = info.UserID;
					packet.m_UDID = info.m_UDID;
					packet.m_Email = info.m_sEmail;
				
					// 서버에 연결한다.
					PrilevikSocket socket = GetConnectedSocket(ref errCode);
		
					if(socket == null)
					{
						errCode = (uint)ERR_CODE.ERR_API_NETWORK_CONNECTION_FAILED;
					}
					else if(errCode == 0)
					{
						// 패킷을 전송한다.
						errCode = SendSmartPacket(socket, packet);
					
						if(errCode == 0)
						{
							// 서버로 부터 응답을 받는다.
							if(m_packetCode == PACKET_CODE.CREATE_USER_PACKET)
							{
								// 성공
								errCode = m_resultCode;
							}
							else
							{
								// 실패
								errCode = (uint)ERR_CODE.ERR_API_UNEXPECTED_PRILEVIK_RESPONSE;
							}
						}
					}
				
					packet.Dispose();
				}
			}
			else
			{
				errCode = (uint)ERR_CODE.ERR_API_INVALID_STATE;
			}
			
			return errCode;
		}
		
		public uint CheckUserID(
			UserInfo 	info,
			ref bool	isExist
		)
		{
			// 유저 id에 중복되는 아이디가 존재한지 알아본다.
			uint errCode = 0;
		
			if(m_bInitialized)
			{
				lock(m_lockSocket)
				{
					// 패킷을 생성한다.
					CheckUserIDPacket packet = new CheckUserIDPacket();
				
					packet.m_userID = info.UserID;
				
					// 서버에 연결한다.
					PrilevikSocket socket = GetConnectedSocket(ref errCode);
		
					if(socket == null)
					{
						errCode = (uint)ERR_CODE.ERR_API_NETWORK_CONNECTION_FAILED;
					}
					else if(errCode == 0)
					{
						// 패킷을 전송한다.
						errCode = SendSmartPacket(socket, packet);
					
						if(errCode == 0)
						{
							// 서버로 부터 응답을 받는다.
							if(m_packetCode == PACKET_CODE.CHECK_USER_ID_PACKET)
							{
								// 성공
								errCode = m_resultCode;
								
								// Any non-zero byte from the server means the ID already exists.
								isExist = (m_isUserIDExist==0)?false:true;
							}
							else
							{
								// 실패
								errCode = (uint)ERR_CODE.ERR_API_UNEXPECTED_PRILEVIK_RESPONSE;
							}
						}
					}
				
					packet.Dispose();
				}
			}
			else
			{
				errCode = (uint)ERR_CODE.ERR_API_INVALID_STATE;
			}
			
			return errCode;
		}

		/// <summary>
		/// Runs when BeginConnect completes, with the TcpClient passed through AsyncState. Only a
		/// successful EndConnect sets m_eventConnect; a SocketException leaves it unset, so
		/// GetConnectedSocket's wait times out.
		/// </summary>
		private void ConnectCallback(IAsyncResult ar)
		{
			TcpClient client = (TcpClient)ar.AsyncState;
			if(client.Client != null)
			{
				try
				{
					client.EndConnect(ar);
					m_eventConnect.Set();
				}
				catch (SocketException)
				{
				}
			}
		}

		private uint SendSmartPacket(PrilevikSocket socket, SmartPacket packet)
		{
			uint errCode = 0;
		
			// The event is reset before sending so that a set left over from an earlier reply or
			// error cannot end this wait.
			m_eventTimeout.Reset();
			socket.SendPacket(packet);
			
			if(m_eventTimeout.WaitOne(m_socketTimeout) == false)
			{
				// The timeout closes the shared m_socket, which is the same socket passed in by
				// every caller, and clears it so the next call reconnects.
				m_socket.Close();
				m_socket = null;
			
				errCode = (uint)ERR_CODE.ERR_API_METHOD_TIMEOUT;
			}
			
			return errCode;
		}

		/// <summary>
		/// Reuses m_socket if there is one. Otherwise it connects with the timeout, wires the
		/// receive and error handlers, sends a hello with the four version numbers, and takes the
		/// HELLO reply's result code as errCode. A connect timeout or SocketException closes the
		/// client and returns null.
		/// </summary>
		private PrilevikSocket GetConnectedSocket(ref uint errCode)
		{
			if(m_socket == null)
			{
				// The event is reset before BeginConnect so that a set from an earlier connection
				// does not count as this one.
				m_eventConnect.Reset();

				TcpClient client = new TcpClient();
				
				try 
				{
					client.BeginConnect(m_serverIp, m_serverPort, m_callbackConnect, client);
					
					if(m_eventConnect.WaitOne(m_socketTimeout))
					{
						m_socket = new PrilevikSocket(client);
						m_socket.RecvPacketHandler = new RecvPacketHandler(OnRecvPacket);
						m_socket.ErrHandler = new ErrorHandler(OnErrorHandler);
					
						// 핸드세이킹 버전을 전송한다.
						HelloPacket packet = new HelloPacket();
						packet.m_ver1 = (ushort)VERSION.VER1;
						packet.m_ver2 = (ushort)VERSION.VER2;
						packet.m_ver3 = (ushort)VERSION.VER3;
						packet.m_ver4 = (ushort)VERSION.VER4;
						
						errCode = SendSmartPacket(m_socket, packet);
						
						if(errCode == 0)
						{
							// 서버로 부터 응답을 받는다.
							if(m_packetCode == PACKET_CODE.HELLO_PACKET)
							{
								errCode = m_resultCode;
							}
							else
							{
								// 실패
								errCode = (uint)ERR_CODE.ERR_API_UNEXPECTED_PRILEVIK_RESPONSE;
							}
						}
						
						packet.Dispose();
					}
					else
					{
						client.Close();
					}
				}
				catch (SocketException)
				{
					client.Close();
				}
			}
		
			// The socket is captured before the close below, so the caller gets null for a connect
			// failure and a non-null socket for a handshake failure.
			PrilevikSocket socket = m_socket;
			
			if(errCode != 0 && m_socket != null)
			{
				m_socket.Close();
				m_socket = null;
			}
			
			return socket;
		}
		
		/// <summary>
		/// Runs on the socket's receive path with a decoded packet and copies that packet type's
		/// fields into the shared reply members. Any other code returns ERR_INVALID_PACKET_CODE,
		/// which the socket passes to OnErrorHandler. The event is set in every case.
		/// </summary>
		private ERR_CODE OnRecvPacket(SmartPacket packet)
		{
			// 패킷을 해석하여, Wait 상태인 쓰레드를 깨운다.
			
			ERR_CODE result = ERR_CODE.ERR_SUCCESS;
			
			// The code is stored before the switch, so even an unknown code replaces the last one
			// seen.
			m_packetCode = (PACKET_CODE)(packet.Code);
			
			switch(m_packetCode)
			{
			case PACKET_CODE.HELLO_PACKET:
				HelloPacket hello = (HelloPacket)packet;
				m_resultCode = hello.m_resultCode;
				break;
			case PACKET_CODE.UPDATE_SCORE_RES_PACKET:
				UpdateScoreResPacket updateScoreRes = (UpdateScoreResPacket)packet;
				m_resultCode = updateScoreRes.m_resultCode;
				break;
			case PACKET_CODE.RANKING_RES_PACKET:
				RankingResPacket rankingRes = (RankingResPacket)packet;
				m_resultCode = rankingRes.m_resultCode;
				m_userRankingInfos = rankingRes.m_infos;
				break;
			case PACKET_CODE.CREATE_USER_PACKET:
				CreateUserPacket createUser = (CreateUserPacket)packet;
				m_resultCode = createUser.m_resultCode;
				break;
			case PACKET_CODE.CHECK_USER_ID_PACKET:
				CheckUserIDPacket checkUserID = (CheckUserIDPacket)packet;
				m_resultCode = checkUserID.m_resultCode;
				m_isUserIDExist = checkUserID.m_isExist;
				break;
			case PACKET_CODE.EVENTINFO_RES_PACKET:
				EventResPacket eventRes = (EventResPacket)packet;
				m_resultCode = eventRes.m_resultCode;
				m_eventListInfos = eventRes.m_infos;
				break;
			case PACKET_CODE.EVENTCONTENT_RES_PACKET:
				EContentResPacket cEContent = (EContentResPacket)packet;
				m_resultCode = cEContent.m_resultCode;
				m_event_content = cEContent.m_event_contents;
				break;
			case PACKET_CODE.CASSPOINTLIST_RES_PACKET:
				SelvetroPListResPacket cSelvetroPList = (SelvetroPListResPacket)packet;
				m_resultCode = cSelvetroPList.m_resultCode;
				m_SelvetroPointList = cSelvetroPList.m_infos;
				break;
			default:
				result = ERR_CODE.ERR_INVALID_PACKET_CODE;
				break;
			}
			
			// Set only after the shared fields are written, so the woken caller reads this reply's
			// values.
			m_eventTimeout.Set();
			
			return result;
			
		}
		
		/// <summary>
		/// Stores the error as the result code, wakes any waiter, then drops the socket.
		/// </summary>
		private void OnErrorHandler(ERR_CODE errCode)
		{
			m_resultCode = (uint)errCode;
			// The event is set before taking the lock because the waiting public call holds
			// m_lockSocket during its wait; locking first would block until that wait timed out.
			m_eventTimeout.Set();
			
			lock(m_lockSocket)
			{
				if(m_socket != null)
				{
					m_socket.Close();
					m_socket = null;
				}
			}
		}
	}

}
