// Stand-in for the game's TCP ranking server (the Prilevik server that SecondWorldWar talks to).
// It reads each request with the game assembly's own packet classes and answers from memory;
// the event list, event contents and point list come from the text files beside it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BrateBex.Foundation.Network;
using BrateBex.Ranking.Prilevik.CommGame2Prilevik;

public class RankingServer
{
	class User
	{
		public string m_strID;
		public uint m_uLevel;
		public uint m_uPoint;
		public ulong Score { get { return ((ulong)m_uLevel << 32) + m_uPoint; } }
	}

	TcpListener m_Listener;
	List<User> m_Users = new List<User>();
	string m_strDataDir;

	public int Port { get { return ((IPEndPoint)m_Listener.LocalEndpoint).Port; } }

	public RankingServer(int port, string strDataDir)
	{
		m_strDataDir = strDataDir;
		m_Listener = new TcpListener(IPAddress.Loopback, port);
		m_Listener.Start();
		new Thread(Accept) { IsBackground = true }.Start();
	}

	public void Stop() { m_Listener.Stop(); }

	void Accept()
	{
		try
		{
			while (true)
			{
				TcpClient client = m_Listener.AcceptTcpClient();
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}
		catch (SocketException) {}
		catch (ObjectDisposedException) {}
	}

	public static byte[] ReadFully(NetworkStream stream, int size)
	{
		byte[] buf = new byte[size];
		for (int got = 0; got < size; )
		{
			int n = stream.Read(buf, got, size - got);
			if (n == 0) return null;
			got += n;
		}
		return buf;
	}

	void Serve(TcpClient client)
	{
		using (client)
		{
			NetworkStream stream = client.GetStream();
			try
			{
				byte[] header;
				while ((header = ReadFully(stream, 4)) != null)
				{
					byte[] data = ReadFully(stream, (header[0] << 8) + header[1]);
					if (data == null) return;
					ISmartStream input = new ISmartStream();
					uint n = 0;
					input.SetBuffer(data, ref n);
					SmartPacket request = (SmartPacket)PacketFactory.Instance.CreateSmartPacket((uint)((header[2] << 8) + header[3]));
					if (request == null || !request.DoDecoding(ref input)) return;
					SmartPacket answer;
					lock (m_Users) answer = Answer(request);
					answer.PrepareSendBuffer();
					stream.Write(answer.EncodedBuffer.Buffer, 0, answer.EncodedBuffer.Size);
				}
			}
			catch (IOException) {}
		}
	}

	User Find(string strID) { return m_Users.Find(u => u.m_strID == strID); }

	string[] Lines(string strFile) { return File.ReadAllLines(Path.Combine(m_strDataDir, strFile)); }

	SmartPacket Answer(SmartPacket request)
	{
		if (request is HelloPacket)
		{
			HelloPacket hello = (HelloPacket)request;
			bool bMatch = hello.m_ver1 == (ushort)VERSION.VER1 && hello.m_ver2 == (ushort)VERSION.VER2
				&& hello.m_ver3 == (ushort)VERSION.VER3 && hello.m_ver4 == (ushort)VERSION.VER4;
			hello.m_resultCode = bMatch ? 0 : (uint)ERR_CODE.ERR_NOT_SUPPORTED;
			return hello;
		}
		if (request is CreateUserPacket)
		{
			CreateUserPacket create = (CreateUserPacket)request;
			if (Find(create.m_userID) != null)
				create.m_resultCode = (uint)ERR_CODE.ERR_DATA_INCONSISTENT;
			else
				m_Users.Add(new User() { m_strID = create.m_userID });
			return create;
		}
		if (request is CheckUserIDPacket)
		{
			CheckUserIDPacket check = (CheckUserIDPacket)request;
			check.m_isExist = (byte)(Find(check.m_userID) != null ? 1 : 0);
			return check;
		}
		if (request is UpdateScorePacket)
		{
			UpdateScorePacket update = (UpdateScorePacket)request;
			UpdateScoreResPacket res = new UpdateScoreResPacket();
			User user = Find(update.m_userID);
			if (user == null)
				res.m_resultCode = (uint)ERR_CODE.ERR_INVALID_PARAMETER_VALUE;
			else
			{
				user.m_uLevel = update.m_level;
				user.m_uPoint = update.m_point;
			}
			return res;
		}
		if (request is RankingReqPacket)
		{
			List<User> users = new List<User>(m_Users);
			users.Sort((a, b) => b.Score.CompareTo(a.Score));
			RankingResPacket res = new RankingResPacket();
			res.m_infos = new UserRankingInfo[Math.Min(10, users.Count)];
			for (int i = 0; i < res.m_infos.Length; ++i)
			{
				res.m_infos[i] = new UserRankingInfo();
				res.m_infos[i].Rank = (uint)i + 1;
				res.m_infos[i].UserInfo = new UserInfo() { UserID = users[i].m_strID };
				res.m_infos[i].Level = users[i].m_uLevel;
				res.m_infos[i].Point = users[i].m_uPoint;
			}
			return res;
		}
		if (request is EventReqPacket)
		{
			// type, title, date, content index
			List<EventListInfo> infos = new List<EventListInfo>();
			foreach (string line in Lines("events.txt"))
			{
				string[] f = line.Split('\t');
				infos.Add(new EventListInfo() { m_type = ushort.Parse(f[0]), m_event_title = f[1], m_event_date = f[2], m_contents_index = uint.Parse(f[3]) });
			}
			return new EventResPacket() { m_infos = infos.ToArray() };
		}
		if (request is EContentReqPacket)
		{
			// content index, text
			EContentResPacket res = new EContentResPacket() { m_resultCode = (uint)ERR_CODE.ERR_INVALID_PARAMETER_VALUE, m_event_contents = "" };
			foreach (string line in Lines("contents.txt"))
			{
				string[] f = line.Split('\t');
				if (uint.Parse(f[0]) != ((EContentReqPacket)request).m_contents_index) continue;
				res.m_resultCode = 0;
				res.m_event_contents = f[1];
			}
			return res;
		}
		if (request is SelvetroPListReqPacket)
		{
			// rank type, page, rank, point, back number, name, team, position, refresh date
			SelvetroPListReqPacket req = (SelvetroPListReqPacket)request;
			List<SelvetroPointNode> nodes = new List<SelvetroPointNode>();
			foreach (string line in Lines("points.txt"))
			{
				string[] f = line.Split('\t');
				if (byte.Parse(f[0]) != req.m_RankType || byte.Parse(f[1]) != req.m_PageIndex) continue;
				nodes.Add(new SelvetroPointNode() { m_rank = uint.Parse(f[2]), m_SelvetroPoint = uint.Parse(f[3]), m_BackNumber = uint.Parse(f[4]),
					m_ManName = f[5], m_TeamName = f[6], m_Position = f[7], m_RefreshDate = f[8] });
			}
			return new SelvetroPListResPacket() { m_infos = nodes.ToArray() };
		}
		return new HelloPacket() { m_resultCode = (uint)ERR_CODE.ERR_INVALID_PACKET_CODE };
	}
}
