namespace com.model.bean.game.spec {
	/// <summary>
	/// 周团战处理表
	/// </summary>
	public class IWeeklyGuildBattleAward {
		/// <summary>
		/// 团战追赠Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 团战类型 1.胜利 2.失败
		/// </summary>
		public int Type { set; get; }
		/// <summary>
		/// 团战追赠奖励
		/// </summary>
		public string[] AwardList { set; get; }
	}
}
