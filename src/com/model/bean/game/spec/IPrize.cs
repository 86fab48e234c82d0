namespace com.model.bean.game.spec {
	/// <summary>
	/// 通关奖励
	/// </summary>
	public class IPrize {
		/// <summary>
		/// 奖励ID
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 章节
		/// </summary>
		public int Level { set; get; }
		/// <summary>
		/// 星级对应的奖励
		/// </summary>
		public int[] Prize { set; get; }
		/// <summary>
		/// 样式
		/// </summary>
		public int[,] Example { set; get; }
		/// <summary>
		/// 奖励页签
		/// </summary>
		public string[] AwardList { set; get; }
	}
}
