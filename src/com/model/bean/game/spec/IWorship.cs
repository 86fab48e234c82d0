namespace com.model.bean.game.spec {
	/// <summary>
	/// 膜拜表
	/// </summary>
	public class IWorship {
		/// <summary>
		/// 膜拜Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 对自己进行膜拜获得
		/// </summary>
		public string[] AwardIdList { set; get; }
		/// <summary>
		/// 被膜拜要获得
		/// </summary>
		public string[] BeWorshipAwardList { set; get; }
		/// <summary>
		/// 被膜拜奖励上限
		/// </summary>
		public int BeWorshipMaxNum { set; get; }
		/// <summary>
		/// 根据创建时间点刷新
		/// </summary>
		public string RefreshTime { set; get; }
	}
}
