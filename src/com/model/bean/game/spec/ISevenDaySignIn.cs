namespace com.model.bean.game.spec {
	/// <summary>
	/// 七日签到
	/// </summary>
	public class ISevenDaySignIn {
		/// <summary>
		/// 天数
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 签到奖励
		/// </summary>
		public string[] AwardList { set; get; }
	}
}
