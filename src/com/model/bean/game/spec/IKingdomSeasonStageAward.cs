namespace com.model.bean.game.spec {
	/// <summary>
	/// 骑士团赛季阶段赛奖励
	/// </summary>
	public class IKingdomSeasonStageAward {
		/// <summary>
		/// 骑士团赛季阶段赛奖励ID
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 对战胜利奖励
		/// </summary>
		public string[] WinAward { set; get; }
		/// <summary>
		/// 对战失败奖励
		/// </summary>
		public string[] LoseAward { set; get; }
		/// <summary>
		/// 竞猜胜利奖励
		/// </summary>
		public string[] BetOnWinAward { set; get; }
		/// <summary>
		/// 竞猜失败奖励
		/// </summary>
		public string[] BetOnLoseAward { set; get; }
		/// <summary>
		/// 投注数
		/// </summary>
		public int BetOnNum { set; get; }
	}
}
