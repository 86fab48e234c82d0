namespace com.model.bean.game.spec {
	/// <summary>
	/// 天空岛经验
	/// </summary>
	public class ISkyExp {
		/// <summary>
		/// 经验Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 骑士团所需经验
		/// </summary>
		public long Exp1 { set; get; }
		/// <summary>
		/// 玩家所需经验
		/// </summary>
		public long Exp2 { set; get; }
	}
}
