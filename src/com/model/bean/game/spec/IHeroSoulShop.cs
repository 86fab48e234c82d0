namespace com.model.bean.game.spec {
	/// <summary>
	/// 武魂商店
	/// </summary>
	public class IHeroSoulShop {
		/// <summary>
		/// 自增Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 道具Id
		/// </summary>
		public string PropId { set; get; }
		/// <summary>
		/// 道具数量
		/// </summary>
		public int PropNum { set; get; }
		/// <summary>
		/// 抽取价格
		/// </summary>
		public int DrawPrice { set; get; }
		/// <summary>
		/// 刷新价格
		/// </summary>
		public int RefreshPrice { set; get; }
	}
}
