namespace com.model.bean.game.spec {
	/// <summary>
	/// 酒馆概率
	/// </summary>
	public class IHotelOdd {
		/// <summary>
		/// 掉落方式Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 掉落池Id（武将Id）
		/// </summary>
		public string[] Pool { set; get; }
		/// <summary>
		/// 掉落池概率
		/// </summary>
		public float[] Odds { set; get; }
		/// <summary>
		/// 掉落数量
		/// </summary>
		public string[] NumList { set; get; }
	}
}
