namespace com.model.bean.game.spec {
	/// <summary>
	/// 骑士团赛季排行赛奖励
	/// </summary>
	public class IKingdomSeasonRankingAward {
		/// <summary>
		/// 骑士团赛季排行赛奖励ID
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 排行奖励
		/// </summary>
		public string[] WinAward { set; get; }
		/// <summary>
		/// 头衔名字 称号名字
		/// </summary>
		public string Title { set; get; }
	}
}
