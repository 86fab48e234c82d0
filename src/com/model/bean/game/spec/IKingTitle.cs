namespace com.model.bean.game.spec {
	/// <summary>
	/// 头衔表
	/// </summary>
	public class IKingTitle {
		/// <summary>
		/// 队伍Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 激活天数
		/// </summary>
		public int Day { set; get; }
		/// <summary>
		/// 武将属性加成
		/// </summary>
		public float[] GiftProperty { set; get; }
		/// <summary>
		/// 武将属性提升比率
		/// </summary>
		public float[] GiftExtend { set; get; }
		/// <summary>
		/// 五行属性加成
		/// </summary>
		public float[] ElementProperty { set; get; }
		/// <summary>
		/// 团长属性加成
		/// </summary>
		public float[] KingProperty { set; get; }
	}
}
