namespace com.model.bean.game.spec {
	/// <summary>
	/// 道具经验表
	/// </summary>
	public class IPropTable {
		/// <summary>
		/// 经验类型Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 经验包Id
		/// </summary>
		public string AwardId { set; get; }
		/// <summary>
		/// 概率
		/// </summary>
		public float Probability { set; get; }
		/// <summary>
		/// 数量
		/// </summary>
		public int Num { set; get; }
	}
}
