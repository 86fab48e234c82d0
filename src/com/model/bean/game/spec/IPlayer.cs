namespace com.model.bean.game.spec {
	/// <summary>
	/// Row of player-level settings; each row's Id keys it in the lookup table, and Exp1 and Exp2
	/// hold separate experience values for the guild and the player.
	/// </summary>
	public class IPlayer {
		/// <summary>
		/// 玩家id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 骑士团
		/// </summary>
		public long Exp1 { set; get; }
		/// <summary>
		/// 玩家
		/// </summary>
		public long Exp2 { set; get; }
		/// <summary>
		/// 玩家初始战力
		/// </summary>
		public long Power { set; get; }
		/// <summary>
		/// 每1点玩家等级提升战力
		/// </summary>
		public int PowerUp { set; get; }
		/// <summary>
		/// 角色空位3格时的战力加成
		/// </summary>
		public int ThreeSpace { set; get; }
		/// <summary>
		/// 角色空位6格时的战力加成
		/// </summary>
		public int SixSpace { set; get; }
		/// <summary>
		/// 角色空位9格时的战力加成
		/// </summary>
		public int NineSpace { set; get; }
		/// <summary>
		/// 	建筑物上限：建设建筑物
		/// </summary>
		public int BuildingNum { set; get; }
		/// <summary>
		///  地下城上限：记录地下超最大数量
		/// </summary>
		public int DungeonNum { set; get; }
		/// <summary>
		/// 	金库上限：增加货币上限
		/// </summary>
		public long RevenueNum { set; get; }
		/// <summary>
		/// 道具背包上限
		/// </summary>
		public int BagNum { set; get; }
		/// <summary>
		/// 新功能开启精灵提醒
		/// </summary>
		public string NewFunction { set; get; }
		/// <summary>
		/// 解雇武将上限
		/// </summary>
		public int FiredNum { set; get; }
		/// <summary>
		/// 初始玩家赠送武将ID
		/// </summary>
		public int[] Give { set; get; }
		/// <summary>
		/// 玩家角色升级时间,玩家角色升级分成两部分计算，玩家角色升级，和世界化升级所需要的时间一样。世以世界等级升级速度除去玩家角色升级速度里剩余部分即为玩家角色升级倒计时。
		/// </summary>
		public long Cooldown { set; get; }
		/// <summary>
		/// 玩家基础属性---战力 攻击 穿透 暴击  生命  防御  抗性  格挡  闪避  全抗穿
		/// </summary>
		public int[] BattlePropertyAll { set; get; }
	}
}
