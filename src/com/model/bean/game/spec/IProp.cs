namespace com.model.bean.game.spec {
	/// <summary>
	/// 玩家拥有道具
	/// </summary>
	public class IProp {
		/// <summary>
		/// 道具Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 道具logo
		/// </summary>
		public string Icon { set; get; }
		/// <summary>
		/// 道具类型：0.钥匙  1.体力石
		/// </summary>
		public int Type { set; get; }
		/// <summary>
		/// 道具品阶
		/// </summary>
		public int Quality { set; get; }
		/// <summary>
		/// 售价
		/// </summary>
		public int[] SalePrice { set; get; }
		/// <summary>
		/// 作用值
		/// </summary>
		public int EffectVale { set; get; }
		/// <summary>
		/// 关联道具
		/// </summary>
		public string[] Collection { set; get; }
	}
}
