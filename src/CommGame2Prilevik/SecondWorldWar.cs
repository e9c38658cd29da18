/*
 * Singleton facade for one game that forwards each call to the PrilevikProxyServer singleton,
 * supplying GAME_CODE.SECOND_WORLD_WAR and a mode of 0 where the proxy asks for them. It keeps no
 * state of its own. Initialize and Uninitialize here therefore configure the shared proxy that
 * every other caller of it also uses, and each result is the proxy's error code.
 */
using System;
using BrateBex.Foundation.Network;
using BrateBex.Ranking.Prilevik.CommGame2Prilevik;

namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	public class SecondWorldWar
	{
		private SecondWorldWar()
		{
		}

		private static volatile SecondWorldWar m_instance;
		private static object m_syncRoot = new Object();
		/// <summary>
		/// Double-checked lock: the volatile field lets callers skip the lock once the instance
		/// exists.
		/// </summary>
		public static SecondWorldWar Instance
		{
			get 
			{
				if (m_instance == null)
				{
					lock (m_syncRoot)
					{
						if (m_instance == null)
							m_instance = new SecondWorldWar();
					}
				}
				return m_instance;
			}
		}

		public uint Initialize(
		string serverIp, 
		int serverPort, 
		int methodTimeout)
		{
			return PrilevikProxyServer.Instance.Initialize(serverIp, serverPort, methodTimeout);
		}

		public void Uninitialize()
		{
			PrilevikProxyServer.Instance.Uninitialize();
		}

		/// <summary>
		/// info must have UserInfo set, because the proxy reads info.UserInfo.UserID when it builds
		/// the packet.
		/// </summary>
		public uint UpdateRankingData(
			UserRankingInfo info
		)
		{
			return PrilevikProxyServer.Instance.UpdateRankingData((uint)GAME_CODE.SECOND_WORLD_WAR, 0, info);
		}
	
		public uint GetRankingInfo(
			UserInfo	info,
			ref UserRankingInfo[] 	infos
		)
		{
			return PrilevikProxyServer.Instance.GetRankingInfo((uint)GAME_CODE.SECOND_WORLD_WAR, 0, info, ref infos);
		}

		public uint CreateUser(
			UserInfo info
		)
		{
			return PrilevikProxyServer.Instance.CreateUser(info);
		}
		
		public uint CheckUserID(
			UserInfo 	info,
			ref bool	isExist
		)
		{
			return PrilevikProxyServer.Instance.CheckUserID(info,ref  isExist);
		}
		
		////////////////// 이벤트 ========================
		public uint GetEventInfo(
			ref EventListInfo[] 	infos
		)
		{
			return PrilevikProxyServer.Instance.GetEventInfo((uint)GAME_CODE.SECOND_WORLD_WAR, 0, ref infos);
		}
		
		public uint GetEventContent(
			uint		Content_Idx,
			ref string 	EContent
		)
		{
			return PrilevikProxyServer.Instance.GetEventContent((uint)GAME_CODE.SECOND_WORLD_WAR, Content_Idx, ref EContent);
		}
		
		public uint GetSelvetroPonitList(
			byte		RankType,
			byte		PageIndex,
			ref SelvetroPointNode[] 	infos
		)
		{
			return PrilevikProxyServer.Instance.GetSelvetroPointList((uint)GAME_CODE.SECOND_WORLD_WAR, RankType, PageIndex, ref infos);
		}

	}
}
