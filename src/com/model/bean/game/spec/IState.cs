namespace com.model.bean.game.spec {
	/// <summary>
	/// 成就系统
	/// </summary>
	public class IState {
		/// <summary>
		/// 成就ID
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 成就类型
		/// </summary>
		public string Type { set; get; }
		/// <summary>
		/// 参数
		/// </summary>
		public string[] ConditionParam { set; get; }
	}
}
