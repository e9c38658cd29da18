// Stand-in for the game's web ranking (GMain.SERVER_ADDR): account.php, insert.php and ranking.php
// under /sluger/, with the accounts and their best scores in memory.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class WebRanking
{
	class Account
	{
		public string m_strName;
		public int m_iScore = -1;
		public int m_iType;
	}

	HttpListener m_Listener = new HttpListener();
	List<Account> m_Accounts = new List<Account>();

	public int Port { get; private set; }

	public WebRanking(int port)
	{
		if (port == 0)
		{
			TcpListener free = new TcpListener(IPAddress.Loopback, 0);
			free.Start();
			port = ((IPEndPoint)free.LocalEndpoint).Port;
			free.Stop();
		}
		Port = port;
		m_Listener.Prefixes.Add("http://127.0.0.1:" + port + "/sluger/");
		m_Listener.Start();
		new Thread(Serve) { IsBackground = true }.Start();
	}

	public void Stop() { m_Listener.Stop(); }

	void Serve()
	{
		try
		{
			while (true)
			{
				HttpListenerContext ctx = m_Listener.GetContext();
				string text;
				lock (m_Accounts) text = Answer(ctx.Request.Url.AbsolutePath, ctx.Request.QueryString);
				byte[] body = Encoding.UTF8.GetBytes(text ?? "");
				ctx.Response.StatusCode = text == null ? 404 : 200;
				ctx.Response.OutputStream.Write(body, 0, body.Length);
				ctx.Response.Close();
			}
		}
		catch (HttpListenerException) {}
		catch (ObjectDisposedException) {}
	}

	static int Int(string s)
	{
		int i;
		return int.TryParse(s, out i) ? i : -1;
	}

	List<Account> Ranked()
	{
		List<Account> list = m_Accounts.FindAll(a => a.m_iScore >= 0);
		list.Sort((a, b) => b.m_iScore.CompareTo(a.m_iScore));
		return list;
	}

	string Answer(string path, System.Collections.Specialized.NameValueCollection q)
	{
		if (path.EndsWith("/account.php"))
		{
			string name = q["name"] ?? "";
			if (m_Accounts.Exists(a => a.m_strName == name)) return "-1";
			m_Accounts.Add(new Account() { m_strName = name });
			return (m_Accounts.Count - 1).ToString();
		}
		if (path.EndsWith("/insert.php"))
		{
			int account = Int(q["account"]);
			if (account < 0 || account >= m_Accounts.Count) return "-1";
			Account a = m_Accounts[account];
			int score = Int(q["score"]);
			if (score > a.m_iScore)
			{
				a.m_iScore = score;
				a.m_iType = Int(q["type"]);
			}
			return "0";
		}
		if (path.EndsWith("/ranking.php"))
		{
			int account = Int(q["account"]);
			List<Account> ranked = Ranked();
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < Math.Min(10, ranked.Count); ++i)
				sb.Append(i + "," + ranked[i].m_strName + "," + ranked[i].m_iScore + "," + ranked[i].m_iType + "\n");
			Account me = account >= 0 && account < m_Accounts.Count ? m_Accounts[account] : null;
			int rank = me == null ? -1 : ranked.IndexOf(me);
			sb.Append(account + "," + (rank + 1) + "," + (rank < 0 ? 0 : me.m_iScore) + "," + (rank < 0 ? 0 : me.m_iType) + "\n");
			return sb.ToString();
		}
		return null;
	}
}
