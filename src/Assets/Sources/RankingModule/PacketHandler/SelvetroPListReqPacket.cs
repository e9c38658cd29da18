namespace BrateBex.Ranking.Prilevik.CommGame2Prilevik
{
	using BrateBex.Foundation.Network;
	
	// 포인트 목록 요청
	internal class SelvetroPListReqPacket : SmartPacket
	{
		public byte m_RankType;
		public byte m_PageIndex;

		public SelvetroPListReqPacket() : base()
		{
			m_code = (uint)PACKET_CODE.CASSPOINTLIST_REQ_PACKET;
		}

		/// <summary>
		/// Rank type, then page index, one byte each; DoDecoding reads them in the same order.
		/// </summary>
		public override void DoEncoding(ref OSmartStream stream)
		{
			stream.Encode1(m_RankType);
			stream.Encode1(m_PageIndex);
		}

		public override bool DoDecoding(ref ISmartStream stream)
		{
			m_RankType = stream.Decode1();
			m_PageIndex = stream.Decode1();
			return stream.CheckSignature();
		}
	}
}
