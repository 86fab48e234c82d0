namespace com.model.bean.game.spec {
	/// <summary>
	/// 药剂
	/// </summary>
	public class IMedica {
		/// <summary>
		/// 药剂的Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 图标
		/// </summary>
		public string Icon { set; get; }
		/// <summary>
		/// 药剂类型：1.体力回满 2.体力按比例回复 3.体力定量回复  
		/// </summary>
		public int Type { set; get; }
		/// <summary>
		/// 药剂的道具等级
		/// </summary>
		public int Level { set; get; }
		/// <summary>
		/// 药剂可储存上限
		/// </summary>
		public int Vault { set; get; }
		/// <summary>
		/// 特效Id(1.体力回满；2.经验扩张；3.金币扩张）
		/// </summary>
		public int EffectId { set; get; }
		/// <summary>
		/// 回收价格
		/// </summary>
		public int[] SalePrice { set; get; }
	}
}
