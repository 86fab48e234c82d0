namespace com.model.bean.game.spec {
	/// <summary>
	/// VIP系统
	/// </summary>
	public class IVip {
		/// <summary>
		/// VIP等级
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 完成条件
		/// </summary>
		public long Exp { set; get; }
		/// <summary>
		/// 技能点购买次数
		/// </summary>
		public int SkillPointBuyTimes { set; get; }
		/// <summary>
		/// 世界召唤
		/// </summary>
		public int WorldRecruitTime { set; get; }
		/// <summary>
		/// 十连抽紫色概率提升  支持小数
		/// </summary>
		public float SummonTenOdd { set; get; }
		/// <summary>
		/// 减免高级商店刷新价格及抽取价格系数
		/// </summary>
		public float GoldShop { set; get; }
		/// <summary>
		/// 支持高级商店的每日免费次数
		/// </summary>
		public int FreeShopTimes { set; get; }
		/// <summary>
		/// 是否可以登陆界面抽卡
		/// </summary>
		public int SummonOneHero { set; get; }
		/// <summary>
		/// 自动战斗功能
		/// </summary>
		public int AutoBattle { set; get; }
		/// <summary>
		/// 签到补签次数
		/// </summary>
		public int SignRemedyDays { set; get; }
		/// <summary>
		/// 装备一键穿脱
		/// </summary>
		public int OnePressUpEquip { set; get; }
		/// <summary>
		/// 是否可以扫荡
		/// </summary>
		public int SweepTicket { set; get; }
		/// <summary>
		/// 是否可以扫荡十次
		/// </summary>
		public int CanSweepTen { set; get; }
		/// <summary>
		/// 购买体力技能次数
		/// </summary>
		public int PowerBuyTimes { set; get; }
		/// <summary>
		/// 点石成金上限次数
		/// </summary>
		public int GoldBuyTimes { set; get; }
		/// <summary>
		/// 剧情关可购买重置次数
		/// </summary>
		public int LevelResetTimes { set; get; }
		/// <summary>
		/// 判断是否可以重置技能
		/// </summary>
		public int CanResetSkill { set; get; }
		/// <summary>
		/// 最大购买竞技场挑战次数
		/// </summary>
		public int ArenaBuyTimes { set; get; }
		/// <summary>
		/// 判断是否可以重置竞技场冷却
		/// </summary>
		public int CanResetArena { set; get; }
		/// <summary>
		/// 骑士团赛季每日可进入次数
		/// </summary>
		public int KingTimes { set; get; }
		/// <summary>
		/// 跨服赛每日可重置骑士团赛
		/// </summary>
		public int SkyResetTimes { set; get; }
		/// <summary>
		/// 骑士团赛跨服赛每日可购买票数
		/// </summary>
		public int KingBuyTimes { set; get; }
		/// <summary>
		/// 判断是否可以重置骑士团
		/// </summary>
		public int CanResetKing { set; get; }
		/// <summary>
		/// 婚礼教堂金币加成系数
		/// </summary>
		public float DungeonAward { set; get; }
		/// <summary>
		/// 副本宝箱经验奖励系数
		/// </summary>
		public float DungeonBoxAward { set; get; }
		/// <summary>
		/// 骑士团战斗获得贡献Vip提升系数
		/// </summary>
		public int GuildAward { set; get; }
		/// <summary>
		/// 免费练习赛次数
		/// </summary>
		public int FreeTrainTimes { set; get; }
		/// <summary>
		/// 购买练习赛次数
		/// </summary>
		public int BuyTrainTimes { set; get; }
		/// <summary>
		/// 骑士团战可以参战次数
		/// </summary>
		public int GuildBattleTimes { set; get; }
		/// <summary>
		/// 开启野外探索召唤兽的个数
		/// </summary>
		public int FoodWildTimes { set; get; }
		/// <summary>
		/// 募兵所需购买钻石
		/// </summary>
		public int Diamond { set; get; }
		/// <summary>
		/// 开启商店功能
		/// </summary>
		public string[] ItemList { set; get; }
	}
}
