namespace com.model.bean.game.spec {
	/// <summary>
	/// 商店购买价格表
	/// </summary>
	public class IShopPrice {
		/// <summary>
		/// 商店价格Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 商店购买价格
		/// </summary>
		public int[] Price { set; get; }
		/// <summary>
		/// 商店刷新价格
		/// </summary>
		public int[] Refresh { set; get; }
	}
}
