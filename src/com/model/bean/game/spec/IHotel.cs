namespace com.model.bean.game.spec {
	/// <summary>
	/// 酒馆
	/// </summary>
	public class IHotel {
		/// <summary>
		/// 酒馆Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 抽卡一次钻石消费
		/// </summary>
		public int[] DrawOncePrice { set; get; }
		/// <summary>
		/// 抽卡十次钻石消费
		/// </summary>
		public int[] DrawTenPrice { set; get; }
		/// <summary>
		/// 普通抽卡礼包需要钻石
		/// </summary>
		public int GiftPrice { set; get; }
		/// <summary>
		/// 高级抽卡礼包需要钻石
		/// </summary>
		public int GoldTenPrice { set; get; }
	}
}
