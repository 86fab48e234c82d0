namespace com.model.bean.game.spec {
	/// <summary>
	/// 武将羁绊
	/// </summary>
	public class IHeroFetter {
		/// <summary>
		/// 羁绊Id
		/// </summary>
		public string Id { set; get; }
		/// <summary>
		/// 羁绊伙伴
		/// </summary>
		public string[] FetterHero { set; get; }
		/// <summary>
		/// 羁绊属性加成
		/// </summary>
		public float[] HeroPropertyAdd { set; get; }
		/// <summary>
		/// 羁绊属性加成
		/// </summary>
		public float[] HeroAttributeAdd { set; get; }
	}
}
