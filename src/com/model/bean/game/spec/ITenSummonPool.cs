namespace com.model.bean.game.spec {
	/// <summary>
	/// 十连抽武将池
	/// </summary>
	public class ITenSummonPool {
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
