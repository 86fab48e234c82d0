namespace com.model.bean.game.spec {
	/// <summary>
	/// 重生武将钻石概率表
	/// </summary>
	public class IRebirthHeroDiamond {
		/// <summary>
		/// 自增Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 赠送钻石数
		/// </summary>
		public int Num { set; get; }
	}
}
