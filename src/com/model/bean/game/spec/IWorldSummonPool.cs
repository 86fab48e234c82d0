namespace com.model.bean.game.spec {
	/// <summary>
	/// 超级召集令武将池
	/// </summary>
	public class IWorldSummonPool {
		/// <summary>
		/// 自增Id
		/// </summary>
		public string Id { set; get; }
	}
}
