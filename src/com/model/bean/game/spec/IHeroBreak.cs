namespace com.model.bean.game.spec {
	/// <summary>
	/// 武将突破表
	/// </summary>
	public class IHeroBreak {
		/// <summary>
		/// 武将品阶 = 武将Id + 突破等级
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 武将突破额外属性（1=攻击,2=属性穿透,3=暴击,4=生命,5=防御,6=抗性,7=格挡,8=闪避)
		/// </summary>
		public string[] BreakProp { set; get; }
		/// <summary>
		/// 碎片需求数
		/// </summary>
		public int ChipNum { set; get; }
		/// <summary>
		/// 金币需求数
		/// </summary>
		public int Gold { set; get; }
	}
}
