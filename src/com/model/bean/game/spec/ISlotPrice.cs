namespace com.model.bean.game.spec {
	/// <summary>
	/// 位置格子价格表
	/// </summary>
	public class ISlotPrice {
		/// <summary>
		/// Row key in the lookup table, matched against the Id column of the data file.
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 增加位置格子价格
		/// </summary>
		public int[] Price { set; get; }
		/// <summary>
		/// 开启位置格子保护时间
		/// </summary>
		public long Time { set; get; }
	}
}
