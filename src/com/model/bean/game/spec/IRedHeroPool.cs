namespace com.model.bean.game.spec {
	/// <summary>
	/// 必出红卡武将池配置表
	/// </summary>
	public class IRedHeroPool {
		/// <summary>
		/// 自增Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 武将Id
		/// </summary>
		public string[] HeroList { set; get; }
	}
}
