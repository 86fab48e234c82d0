namespace com.model.bean.game.spec {
	/// <summary>
	/// 宝珍库
	/// </summary>
	public class ISoulBox {
		/// <summary>
		/// 自增Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 每轮物品展示天数
		/// </summary>
		public int Day { set; get; }
		/// <summary>
		/// 初始价格，每轮开始会根据世界等级的RMB价格曲线计算当共购买钻石数量
		/// </summary>
		public int Price { set; get; }
		/// <summary>
		/// 需要Vip开启预览功能
		/// </summary>
		public int SeeVipLv { set; get; }
		/// <summary>
		/// 需要Vip开启购买功能
		/// </summary>
		public int UseVipLv { set; get; }
		/// <summary>
		/// 刷新消费
		/// </summary>
		public int RefreshPrice { set; get; }
		/// <summary>
		/// 需要Vip开启刷新功能
		/// </summary>
		public int RefreshVipLv { set; get; }
		/// <summary>
		/// 5种商品类型id
		/// </summary>
		public string[] AwardIdList { set; get; }
		/// <summary>
		/// 商品数量
		/// </summary>
		public string[] NumList { set; get; }
		/// <summary>
		/// 商品数量
		/// </summary>
		public string[] List0 { set; get; }
		/// <summary>
		/// 商品数量
		/// </summary>
		public string[] List1 { set; get; }
		/// <summary>
		/// 商品数量
		/// </summary>
		public string[] List2 { set; get; }
		/// <summary>
		/// 商品数量
		/// </summary>
		public string[] List3 { set; get; }
		/// <summary>
		/// 商品数量
		/// </summary>
		public string[] List4 { set; get; }
	}
}
