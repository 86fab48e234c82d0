namespace com.model.bean.game.spec {
	/// <summary>
	/// 分解宠物增加魂力表
	/// </summary>
	public class ISmeltHero {
		/// <summary>
		/// 武将Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 魂力
		/// </summary>
		public int Num { set; get; }
	}
}
