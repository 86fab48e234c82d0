namespace com.model.bean.game.spec {
	/// <summary>
	/// 骑士团赛季表
	/// </summary>
	public class IKingdomSeason {
		/// <summary>
		/// 骑士团赛季Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 骑士团赛季每跨服阶段最大队伍数
		/// </summary>
		public int MaxPeople { set; get; }
		/// <summary>
		/// 骑士团赛季参与等级限制
		/// </summary>
		public int LvLimit { set; get; }
		/// <summary>
		/// 骑士团赛季参与战力限制
		/// </summary>
		public int FightLimit { set; get; }
		/// <summary>
		/// 骑士团赛季允许申请天数
		/// </summary>
		public int ApplyDay { set; get; }
		/// <summary>
		/// 骑士团比赛赛段(1大厅赛季, 2跨服赛季, 3总决赛, 4半决赛, 5决赛)
		/// </summary>
		public string[] Season { set; get; }
		/// <summary>
		/// 骑士团比赛配对时间 (周天＋具体时间)
		/// </summary>
		public string MatchingTime { set; get; }
		/// <summary>
		/// 骑士团比赛战斗开始时间 (周天＋具体时间)   双方在5分钟内未进入战斗视为自动判负，
		/// </summary>
		public string FightStarTime { set; get; }
		/// <summary>
		/// 骑士团比赛战斗结束时间 (周几)
		/// </summary>
		public string FightEndTime { set; get; }
		/// <summary>
		/// 骑士团五属性系数(对应五属性Lv／1000)
		/// </summary>
		public float[] KingPropertyCoefficient { set; get; }
		/// <summary>
		/// 赛季结算积分(仅在跨服赛有效)
		/// </summary>
		public long SeasonPoint { set; get; }
		/// <summary>
		/// 淘汰赛胜利积分（仅在总决赛，半决赛，决赛有效）
		/// </summary>
		public int Win { set; get; }
		/// <summary>
		/// 淘汰赛失败积分（仅在总决赛，半决赛，决赛有效）
		/// </summary>
		public int Lose { set; get; }
	}
}
