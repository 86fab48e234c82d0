namespace com.model.bean.game.spec {
	/// <summary>
	/// 限时悬赏活动任务池
	/// </summary>
	public class IGuildTimeLimitTaskPool {
		/// <summary>
		/// 自增Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 任务等级
		/// </summary>
		public int Lv { set; get; }
		/// <summary>
		/// 触发条件（当开启时需要符合的条件）
		/// </summary>
		public string[] Condition { set; get; }
		/// <summary>
		/// 可能沾上啊的任务礼包
		/// </summary>
		public string[] AwardList { set; get; }
	}
}
