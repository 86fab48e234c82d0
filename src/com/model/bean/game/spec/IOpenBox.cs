namespace com.model.bean.game.spec {
	/// <summary>
	/// 开启道具获得物品
	/// </summary>
	public class IOpenBox {
		/// <summary>
		/// 开启品Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 掉落ID
		/// </summary>
		public string[] AwardId { set; get; }
		/// <summary>
		/// 掉落数量 -1为随机一个
		/// </summary>
		public int _AwardNum { set; get; }
		/// <summary>
		/// 掉落ID
		/// </summary>
		public string[] AwardId1 { set; get; }
		/// <summary>
		/// 掉落ID
		/// </summary>
		public string[] AwardId2 { set; get; }
		/// <summary>
		/// 掉落ID
		/// </summary>
		public string[] AwardId3 { set; get; }
		/// <summary>
		/// 掉落ID
		/// </summary>
		public string[] AwardId4 { set; get; }
		/// <summary>
		/// 掉落数量 -1为随机一个
		/// </summary>
		public int[] AwardNum { set; get; }
	}
}
