// The stand-in servers in one program: the web ranking (HTTP) and the ranking server (TCP), on 127.0.0.1.
using System;
using System.Threading;

public static class Program
{
	public static int Main(string[] args)
	{
		int http = 8080, tcp = 9000;
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			if (args[i] == "--http") http = int.Parse(args[i + 1]);
			else if (args[i] == "--tcp") tcp = int.Parse(args[i + 1]);
		}
		WebRanking web = new WebRanking(http);
		RankingServer ranking = new RankingServer(tcp, AppContext.BaseDirectory);
		Console.WriteLine("web ranking: http://127.0.0.1:" + web.Port + "/sluger/");
		Console.WriteLine("ranking server: 127.0.0.1:" + ranking.Port);
		Thread.Sleep(Timeout.Infinite);
		return 0;
	}
}
