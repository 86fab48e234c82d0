namespace com.model.bean.game.spec {
	/// <summary>
	/// 科技
	/// </summary>
	public class ITechnology {
		/// <summary>
		/// 科技ID
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 科技图标
		/// </summary>
		public string[] Icon { set; get; }
		/// <summary>
		/// 科技界面文字
		/// </summary>
		public string[] StrName { set; get; }
		/// <summary>
		/// 加速消耗建设值
		/// </summary>
		public long ConstructionValue { set; get; }
		/// <summary>
		/// 加速消耗钻石数量 (负数表示不消耗)
		/// </summary>
		public long Diamond { set; get; }
		/// <summary>
		/// 科技包含元素
		/// </summary>
		public string[] TechnologyList { set; get; }
	}
}
