namespace com.model.bean.game.spec {
	/// <summary>
	/// 任务表
	/// </summary>
	public class ITask {
		/// <summary>
		/// 任务id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 任务种类（1.支线任务 2.主线任务  3.日常任务 4.每周任务）
		/// </summary>
		public int Type { set; get; }
		/// <summary>
		/// 任务触发方式（1.自动 2.手动）
		/// </summary>
		public int Trigger { set; get; }
		/// <summary>
		/// 触发参数
		/// </summary>
		public string[] TriggerParam { set; get; }
		/// <summary>
		/// 完成条件
		/// </summary>
		public int Condition { set; get; }
		/// <summary>
		/// 起始时间
		/// </summary>
		public string StartTime { set; get; }
		/// <summary>
		/// 结束时间
		/// </summary>
		public string CloseTime { set; get; }
		/// <summary>
		/// 完成条件参数
		/// </summary>
		public string[] ConditionParam { set; get; }
		/// <summary>
		/// 条件最大完成度=0不限制(-1表示跟随条件改变，否则以完成度为准）
		/// </summary>
		public string MaxProgress { set; get; }
		/// <summary>
		/// 前置任务
		/// </summary>
		public string Prev { set; get; }
		/// <summary>
		/// 后续任务
		/// </summary>
		public string Next { set; get; }
		/// <summary>
		/// 任务匹配的世界服
		/// </summary>
		public string[] WorldIdList { set; get; }
		/// <summary>
		/// 赠送活跃值
		/// </summary>
		public int VitalityNum { set; get; }
		/// <summary>
		/// 完成后发放物品
		/// </summary>
		public string[] AwardList { set; get; }
		/// <summary>
		/// 成就状态ID
		/// </summary>
		public string StateName { set; get; }
		/// <summary>
		/// 子排名
		/// </summary>
		public int Ranking { set; get; }
	}
}
