namespace com.model.bean.game.spec {
	/// <summary>
	/// 武将升级表
	/// </summary>
	public class IHeroStarUp {
		/// <summary>
		/// 武将升级Id = 武将Id + 等级
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 宠物星级=“1=属性1，2=属性2，3=属性3，4=属性4”
		/// </summary>
		public string[] StarUpProp { set; get; }
		/// <summary>
		/// 碎片需求数
		/// </summary>
		public int ChipNum { set; get; }
		/// <summary>
		/// 金币需求数
		/// </summary>
		public int Gold { set; get; }
		/// <summary>
		/// 等级区间
		/// </summary>
		public float EveryUp { set; get; }
		/// <summary>
		/// 总进阶
		/// </summary>
		public float TotalUp { set; get; }
	}
}
