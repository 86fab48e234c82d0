namespace com.model.bean.game.spec {
	/// <summary>
	/// 武将图鉴
	/// </summary>
	public class IHeroIllustrated {
		/// <summary>
		/// 英雄ID
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 宝箱奖励
		/// </summary>
		public string[] BoxAwardList { set; get; }
	}
}
