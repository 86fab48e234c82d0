namespace com.model.bean.game.spec {
	/// <summary>
	/// 商店每日免费刷新次数配置表
	/// </summary>
	public class IShopRefresh {
		/// <summary>
		/// 自增ID
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 每日免费刷新硕数
		/// </summary>
		public int RefreshTime { set; get; }
	}
}
