namespace com.model.bean.game.spec {
	/// <summary>
	/// 武将需求经验
	/// </summary>
	public class IHeroExp {
		/// <summary>
		/// 经验Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 1星武将
		/// </summary>
		public long Exp1 { set; get; }
		/// <summary>
		/// 2星武将
		/// </summary>
		public long Exp2 { set; get; }
		/// <summary>
		/// 3星武将
		/// </summary>
		public long Exp3 { set; get; }
		/// <summary>
		/// 4星武将
		/// </summary>
		public long Exp4 { set; get; }
		/// <summary>
		/// 5星星武将
		/// </summary>
		public long Exp5 { set; get; }
	}
}
