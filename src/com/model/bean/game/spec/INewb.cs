namespace com.model.bean.game.spec {
	/// <summary>
	/// 新手引导
	/// </summary>
	public class INewb {
		/// <summary>
		/// 引导ID
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 顺序槽位
		/// </summary>
		public int Idx { set; get; }
		/// <summary>
		/// 推荐等级
		/// </summary>
		public int LimitLevel { set; get; }
		/// <summary>
		/// 所属场景
		/// </summary>
		public string Scene { set; get; }
		/// <summary>
		/// 引导完成后继续
		/// </summary>
		public int IsStep { set; get; }
		/// <summary>
		/// 镜头对焦锚点
		/// </summary>
		public string CameraAnchor { set; get; }
		/// <summary>
		/// 镜头引导锚点
		/// </summary>
		public string CameraAnchorRef { set; get; }
		/// <summary>
		/// 引导类型：0.镜头 1.对话 2.剧情 3.战斗界面特效 4.战斗特殊剧情
		/// </summary>
		public int Type { set; get; }
		/// <summary>
		/// 对应参数
		/// </summary>
		public string[] Param { set; get; }
		/// <summary>
		/// 前置条件
		/// </summary>
		public int TriggerType { set; get; }
		/// <summary>
		/// 前置参数
		/// </summary>
		public string[] TriggerParam { set; get; }
		/// <summary>
		/// 剧情模块ID
		/// </summary>
		public int PlotType { set; get; }
		/// <summary>
		/// 完成条件
		/// </summary>
		public int Condition { set; get; }
		/// <summary>
		/// 完成参数
		/// </summary>
		public string[] ConditionParam { set; get; }
	}
}
