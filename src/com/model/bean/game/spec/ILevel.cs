namespace com.model.bean.game.spec {
	/// <summary>
	/// 关卡
	/// </summary>
	public class ILevel {
		/// <summary>
		/// 关卡Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 关卡所在层
		/// </summary>
		public int Layer { set; get; }
		/// <summary>
		/// 背景图片
		/// </summary>
		public string Background { set; get; }
		/// <summary>
		/// 关卡类型
		/// </summary>
		public int Type { set; get; }
		/// <summary>
		/// 最大可挑战次数-1代表不限制
		/// </summary>
		public int ChallengeTimes { set; get; }
		/// <summary>
		/// Boss战界面天空岛提示
		/// </summary>
		public string SkyLevel { set; get; }
		/// <summary>
		/// 难度系数
		/// </summary>
		public int Difficulty { set; get; }
		/// <summary>
		/// 消耗体力
		/// </summary>
		public int Ap { set; get; }
		/// <summary>
		/// 派遣武将最大数量
		/// </summary>
		public int MaxHero { set; get; }
		/// <summary>
		/// 纵坐标点位
		/// </summary>
		public int Idx { set; get; }
		/// <summary>
		/// 解锁条件
		/// </summary>
		public string[] UnlockLevel { set; get; }
		/// <summary>
		/// 噩梦残留体力
		/// </summary>
		public int Medicine { set; get; }
		/// <summary>
		/// 五行元素
		/// </summary>
		public int Elemnent { set; get; }
		/// <summary>
		/// 缩略图
		/// </summary>
		public int Thumb { set; get; }
		/// <summary>
		/// 怪物队长
		/// </summary>
		public string[] BossList { set; get; }
		/// <summary>
		/// 出现泡泡概率
		/// </summary>
		public float BubbleProbability { set; get; }
		/// <summary>
		/// 狂暴计时 (毫秒数)
		/// </summary>
		public long FuryTime { set; get; }
		/// <summary>
		/// 一关最大掉落道具数量
		/// </summary>
		public int MaxAwardItem { set; get; }
		/// <summary>
		/// 常规掉落池
		/// </summary>
		public string[] NormalAwardList { set; get; }
		/// <summary>
		/// 常规掉落池权数
		/// </summary>
		public float[] NormalOddsList { set; get; }
		/// <summary>
		/// 常规掉落排除池(通关首次如掉落重复物品，则转入排除池翻牌)
		/// </summary>
		public string[] SpecialAwardList { set; get; }
		/// <summary>
		/// 常规掉落排除池权数
		/// </summary>
		public float[] SpecialOddsList { set; get; }
		/// <summary>
		/// 固定常规掉落池
		/// </summary>
		public string[] AwardList { set; get; }
		/// <summary>
		/// 关卡奖励骑士团经验
		/// </summary>
		public int KingdomExp { set; get; }
		/// <summary>
		/// 关卡奖励英雄经验
		/// </summary>
		public int HeroExp { set; get; }
		/// <summary>
		/// 关卡随机掉落金币最小值
		/// </summary>
		public int MinAwardGold { set; get; }
		/// <summary>
		/// 关卡随机掉落金币最大值
		/// </summary>
		public int MaxAwardGold { set; get; }
		/// <summary>
		/// 关卡精英队战中的战前我方对话剧情
		/// </summary>
		public string[] DialogueList1 { set; get; }
		/// <summary>
		/// 关卡精英队战中的战前敌方对话剧情
		/// </summary>
		public string[] DialogueList2 { set; get; }
	}
}
