/*
 * Exercises the ranking client library against a RankingServer started in the test process on a
 * free port with data from the test directory. Two hand-made endpoints are also used: a port
 * nobody listens on, and a listener that refuses every handshake. SecondWorldWar is a shared
 * instance, so each test uninitializes it and initializes it again. Calls return uint codes from
 * ERR_CODE, with 0 for success, and fill their results through ref parameters. The last test
 * checks packet encoding and decoding without any network.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BrateBex.Foundation.Network;
using BrateBex.Ranking.Prilevik.CommGame2Prilevik;
using Xunit;

public class RankingLibraryTests
{
	/// <summary>
	/// Port 0 lets the server take a free port, which Api reads back from Port.
	/// </summary>
	static RankingServer s_Server = new RankingServer(0, AppContext.BaseDirectory);
	static int s_iUser;

	static SecondWorldWar Api()
	{
		SecondWorldWar.Instance.Uninitialize();
		SecondWorldWar.Instance.Initialize("127.0.0.1", s_Server.Port, 3000);
		return SecondWorldWar.Instance;
	}

	static UserInfo NewUser()
	{
		// A counter plus the tick count gives each call a user ID the server has not seen.
		return new UserInfo() { UserID = "user" + (++s_iUser) + "_" + Environment.TickCount, m_UDID = "udid", m_sEmail = "a@b.c" };
	}

	[Fact]
	public void ACallBeforeInitializeIsRefused()
	{
		SecondWorldWar.Instance.Uninitialize();
		Assert.Equal((uint)ERR_CODE.ERR_API_INVALID_STATE, SecondWorldWar.Instance.CreateUser(NewUser()));
	}

	[Fact]
	public void CreateUserThenCheckUserID()
	{
		SecondWorldWar api = Api();
		UserInfo user = NewUser();
		bool isExist = false;
		Assert.Equal(0u, api.CheckUserID(user, ref isExist));
		Assert.False(isExist);
		Assert.Equal(0u, api.CreateUser(user));
		// Creating the same user a second time gives ERR_DATA_INCONSISTENT.
		Assert.Equal((uint)ERR_CODE.ERR_DATA_INCONSISTENT, api.CreateUser(user));
		Assert.Equal(0u, api.CheckUserID(user, ref isExist));
		Assert.True(isExist);
		// The UserID setter throws for a 3-character ID and for a 46-character ID.
		Assert.Throws<ArgumentException>(() => new UserInfo() { UserID = "abc" });
		Assert.Throws<ArgumentException>(() => new UserInfo() { UserID = new string('a', 46) });
	}

	[Fact]
	public void UpdatedScoresComeBackRankedByScore()
	{
		SecondWorldWar api = Api();
		UserInfo low = NewUser(), high = NewUser();
		api.CreateUser(low);
		api.CreateUser(high);
		Assert.Equal(0u, api.UpdateRankingData(new UserRankingInfo() { UserInfo = low, Level = 50, Point = 9 }));
		Assert.Equal(0u, api.UpdateRankingData(new UserRankingInfo() { UserInfo = high, Level = 51, Point = 1 }));
		// A user that was never created can't post a score.
		Assert.Equal((uint)ERR_CODE.ERR_INVALID_PARAMETER_VALUE, api.UpdateRankingData(new UserRankingInfo() { UserInfo = NewUser(), Level = 1, Point = 1 }));
		UserRankingInfo[] infos = null;
		Assert.Equal(0u, api.GetRankingInfo(low, ref infos));
		int iHigh = Array.FindIndex(infos, i => i.UserInfo.UserID == high.UserID);
		int iLow = Array.FindIndex(infos, i => i.UserInfo.UserID == low.UserID);
		// Level 51 with Point 1 ranks directly above Level 50 with Point 9. Rank is the 1-based
		// position in the returned array.
		Assert.Equal(iHigh + 1, iLow);
		Assert.Equal((uint)iLow + 1, infos[iLow].Rank);
		Assert.Equal(50u, infos[iLow].Level);
		Assert.Equal(9u, infos[iLow].Point);
	}

	[Fact]
	public void EventsTheirContentAndThePointList()
	{
		SecondWorldWar api = Api();
		EventListInfo[] events = null;
		Assert.Equal(0u, api.GetEventInfo(ref events));
		// These values come from the server's data files; events[1] is the second event listed.
		Assert.Equal("홈런 더블 포인트", events[1].m_event_title);
		Assert.Equal("20121207", events[1].m_event_date);
		string content = null;
		Assert.Equal(0u, api.GetEventContent(events[1].m_contents_index, ref content));
		Assert.Equal("이번 주 홈런 포인트가 두 배입니다.", content);
		// A content index with no content gives ERR_INVALID_PARAMETER_VALUE.
		Assert.Equal((uint)ERR_CODE.ERR_INVALID_PARAMETER_VALUE, api.GetEventContent(99, ref content));
		SelvetroPointNode[] nodes = null;
		Assert.Equal(0u, api.GetSelvetroPonitList(1, 0, ref nodes));
		Assert.Single(nodes);
		Assert.Equal("박슬러거", nodes[0].m_ManName);
		Assert.Equal(900u, nodes[0].m_SelvetroPoint);
	}

	[Fact]
	public void WithNoServerACallFailsAfterTheTimeout()
	{
		SecondWorldWar.Instance.Uninitialize();
		// A 500 ms timeout on a port with no listener gives ERR_API_NETWORK_CONNECTION_FAILED.
		SecondWorldWar.Instance.Initialize("127.0.0.1", Game.FreePort(), 500);
		bool isExist = false;
		Assert.Equal((uint)ERR_CODE.ERR_API_NETWORK_CONNECTION_FAILED, SecondWorldWar.Instance.CheckUserID(NewUser(), ref isExist));
		System.Threading.Thread.Sleep(200);
	}

	// A server that answers every packet with a refused handshake.
	static void Refuse(TcpListener listener)
	{
		try
		{
			while (true)
			{
				using (TcpClient client = listener.AcceptTcpClient())
				{
					NetworkStream stream = client.GetStream();
					byte[] header;
					try
					{
						// Each packet is a 4-byte header whose first two bytes give the body
						// length, high byte first; for example, 0x01 0x02 gives 258 bytes. The
						// loop ends when either read returns null.
						while ((header = RankingServer.ReadFully(stream, 4)) != null && RankingServer.ReadFully(stream, (header[0] << 8) + header[1]) != null)
						{
							HelloPacket hello = new HelloPacket() { m_resultCode = (uint)ERR_CODE.ERR_NOT_SUPPORTED };
							hello.PrepareSendBuffer();
							stream.Write(hello.EncodedBuffer.Buffer, 0, hello.EncodedBuffer.Size);
						}
					}
					catch (IOException) {}
				}
			}
		}
		catch (SocketException) {}
	}

	[Fact]
	public void ARefusedHandshakeIsRefusedAgainOnTheNextCall()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		// The thread runs in the background so the accept loop does not keep the test process
		// alive.
		new Thread(() => Refuse(listener)) { IsBackground = true }.Start();
		SecondWorldWar.Instance.Uninitialize();
		SecondWorldWar.Instance.Initialize("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port, 3000);
		bool isExist = false;
		Assert.Equal((uint)ERR_CODE.ERR_NOT_SUPPORTED, SecondWorldWar.Instance.CheckUserID(NewUser(), ref isExist));
		// The second call again reaches the refusing server and gets the same code.
		Assert.Equal((uint)ERR_CODE.ERR_NOT_SUPPORTED, SecondWorldWar.Instance.CheckUserID(NewUser(), ref isExist));
	}

	[Fact]
	public void UnicodeStringsRoundTripThroughTheSmartStreams()
	{
		EventResPacket packet = new EventResPacket() { m_infos = new EventListInfo[] { new EventListInfo() { m_type = 3, m_event_title = "홈런", m_event_date = "20121130", m_contents_index = 7 } } };
		packet.PrepareSendBuffer();
		// The first 4 bytes of the encoded buffer are the header, so only the body is handed to
		// the stream.
		byte[] data = new byte[packet.EncodedBuffer.Size - 4];
		Array.Copy(packet.EncodedBuffer.Buffer, 4, data, 0, data.Length);
		ISmartStream stream = new ISmartStream();
		uint n = 0;
		stream.SetBuffer(data, ref n);
		EventResPacket decoded = new EventResPacket();
		Assert.True(decoded.DoDecoding(ref stream));
		Assert.Equal("홈런", decoded.m_infos[0].m_event_title);
		Assert.Equal(7u, decoded.m_infos[0].m_contents_index);

		IOBuffer buf = IOBuffer.Alloc();
		buf.Buffer = new byte[] { 1, 2 };
		// Asking for 4 bytes from a 2-byte buffer throws OverflowException.
		Assert.Throws<OverflowException>(() => buf.DecodeBuffer(4));
	}
}
