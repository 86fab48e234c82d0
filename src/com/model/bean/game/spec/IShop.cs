namespace com.model.bean.game.spec {
	/// <summary>
	/// 商店表
	/// </summary>
	public class IShop {
		/// <summary>
		/// 商店Id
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
