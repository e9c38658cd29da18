// Example of the ranking client library: one SecondWorldWar call, its result code and what came back.
// dotnet run --project example/Ranking -- HOST PORT TIMEOUT_MS COMMAND ARGS
using System;
using BrateBex.Ranking.Prilevik.CommGame2Prilevik;

public static class Program
{
	/// <summary>
	/// Wraps an ID in a UserInfo with no other field set; the check, update and ranking commands
	/// send only that.
	/// </summary>
	static UserInfo User(string strID) { return new UserInfo() { UserID = strID }; }

	/// <summary>
	/// Arguments are read by position with no count check, so too few arguments throw
	/// IndexOutOfRangeException, and a non-number in a numeric slot throws FormatException from
	/// Parse.
	/// </summary>
	public static int Main(string[] args)
	{
		SecondWorldWar api = SecondWorldWar.Instance;
		api.Initialize(args[0], int.Parse(args[1]), int.Parse(args[2]));
		// Stays 0 when the command matches no case, so the output then reads "result: 0".
		uint result = 0;
		switch (args[3])
		{
			case "create":
				UserInfo info = User(args[4]);
				info.m_UDID = args[5];
				info.m_sEmail = args[6];
				result = api.CreateUser(info);
				break;
			case "check":
				bool isExist = false;
				result = api.CheckUserID(User(args[4]), ref isExist);
				Console.WriteLine("exists: " + isExist);
				break;
			case "update":
				UserRankingInfo score = new UserRankingInfo() { UserInfo = User(args[4]), Level = uint.Parse(args[5]), Point = uint.Parse(args[6]) };
				result = api.UpdateRankingData(score);
				break;
			case "ranking":
				UserRankingInfo[] ranks = null;
				// The ref arrays start as null and may still be null after the call; the ?? then
				// loops over an empty array, so nothing is printed.
				result = api.GetRankingInfo(User(args[4]), ref ranks);
				foreach (UserRankingInfo r in ranks ?? new UserRankingInfo[0])
					Console.WriteLine(r.Rank + " " + r.UserInfo.UserID + " level " + r.Level + " point " + r.Point);
				break;
			case "events":
				EventListInfo[] events = null;
				result = api.GetEventInfo(ref events);
				foreach (EventListInfo e in events ?? new EventListInfo[0])
					Console.WriteLine(e.m_type + " " + e.m_event_title + " " + e.m_event_date + " content " + e.m_contents_index);
				break;
			case "event":
				string content = null;
				result = api.GetEventContent(uint.Parse(args[4]), ref content);
				Console.WriteLine(content);
				break;
			case "points":
				SelvetroPointNode[] nodes = null;
				// Both arguments must parse as bytes, from 0 to 255.
				result = api.GetSelvetroPonitList(byte.Parse(args[4]), byte.Parse(args[5]), ref nodes);
				foreach (SelvetroPointNode n in nodes ?? new SelvetroPointNode[0])
					Console.WriteLine(n.m_rank + " " + n.m_ManName + " " + n.m_TeamName + " " + n.m_Position + " " + n.m_BackNumber + " " + n.m_SelvetroPoint + " " + n.m_RefreshDate);
				break;
		}
		// The result code is only printed; Main returns 0 whatever it is.
		Console.WriteLine("result: " + result);
		api.Uninitialize();
		return 0;
	}
}
