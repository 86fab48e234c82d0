namespace com.model.bean.game.spec {
	/// <summary>
	/// 单抽武将池
	/// </summary>
	public class IOneSummonPool {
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
