namespace com.model.bean.game.spec {
	/// <summary>
	/// 天空岛
	/// </summary>
	public class ISkyland {
		/// <summary>
		/// 天空岛Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 在天空岛的位置
		/// </summary>
		public int Idx { set; get; }
		/// <summary>
		/// 怪物队伍Id
		/// </summary>
		public string MonsterId { set; get; }
		/// <summary>
		/// 掉落魔石
		/// </summary>
		public int MagicStone { set; get; }
		/// <summary>
		/// 战斗Id
		/// </summary>
		public string LevelId { set; get; }
		/// <summary>
		/// 挑战获得exp
		/// </summary>
		public long[] Exp { set; get; }
		/// <summary>
		/// 奖励ID
		/// </summary>
		public string[] AwardList { set; get; }
	}
}
