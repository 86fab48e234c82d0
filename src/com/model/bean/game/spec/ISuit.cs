namespace com.model.bean.game.spec {
	/// <summary>
	/// 装备套装
	/// </summary>
	public class ISuit {
		/// <summary>
		/// 套装Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 套装组成
		/// </summary>
		public string[] SuitFormula { set; get; }
		/// <summary>
		/// 属性元素（五行属性）
		/// </summary>
		public int[] GiftElement { set; get; }
		/// <summary>
		/// 属性加成，数值型属性1=攻击;2=法攻;3=暴击;4=生命;5=防御【战地专用】;6=五行;7=格挡;8=闪避;9=抗性;10=全抗穿;11=攻击比
		/// </summary>
		public int[] GiftProperty { set; get; }
		/// <summary>
		/// 属性比例，比率型属性1=攻击;2=属性穿透;3=暴击;4=生命;5=防御;6=抗性;7=格挡;8=闪避;9=全抗穿
		/// </summary>
		public float[] GiftExtend { set; get; }
		/// <summary>
		/// 装备技能（没有返回-1）
		/// </summary>
		public string[] SkillIdList { set; get; }
	}
}
