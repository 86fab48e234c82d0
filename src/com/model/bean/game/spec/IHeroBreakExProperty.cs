namespace com.model.bean.game.spec {
	/// <summary>
	/// 英雄突破属性表
	/// </summary>
	public class IHeroBreakExProperty {
		/// <summary>
		/// 自增Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 战力属性
		/// </summary>
		public float[] ExtendProperty { set; get; }
		/// <summary>
		/// 总突破属性
		/// </summary>
		public float[] TotalExtendProperty { set; get; }
	}
}
