using System.Collections.Generic;
using UnityEngine;

using FennoDex.Application;
using FennoDex.Util;

using com.model.thrift.game;
using com.model.bean.game.spec;

/// <summary>
/// Give-equipment screen (UIEquipGive): opened from the equipment detail with the item (a DEquip)
/// as its param, it lists the player's heroes, best quality first, one item each; a hero's item
/// then hands that hero and this item to the exchange. HeroFiltGiveEquipDelegate filters the list
/// by hero quality.
/// </summary>
public class UIEquipGiveController : UIController
{
	/// <summary>
	/// Grid the hero items are placed in.
	/// </summary>
	public Transform gridTrans;

	/// <summary>
	/// Prefab of one hero item (UIEquipGiveItemController).
	/// </summary>
	public Object itemPrefab;

	/// <summary>
	/// The item is kept in transData, where the hero items read it.
	/// </summary>
	public override void init(object param)
	{
		transData = param;
		// With no quality chosen every hero is listed.
		sortAndFilt(0, new bool[3]);
	}

	void Start()
	{
		initBackground();
	}

	/// <summary>
	/// Rebuilds the list. attribute 0 keeps every job, another value only heroes of that job.
	/// quality[i] keeps heroes of quality i + 1; with no entry set, as with all set, every quality
	/// is kept. Heroes are sorted by quality, then level, highest first.
	/// </summary>
	public void sortAndFilt(int attribute, bool[] quality)
	{
		List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
		bool anyQuality = false;
		for (int i = 0; i < quality.Length; i++) {
			anyQuality = anyQuality || quality[i];
		}

		List<DHero> showList = LuaUtil.FindAllFromList<DHero>(heroList, delegate(DHero hero) {
			IHero spec = FennoDexApplication.getSpecItem<IHero>(hero.RefId);
			if (attribute != 0 && spec.Job != attribute) {
				return false;
			}
			if (!anyQuality) {
				return true;
			}
			int index = spec.Quality - 1;
			return index >= 0 && index < quality.Length && quality[index];
		});
		showList.Sort(delegate(DHero left, DHero right) {
			IHero leftSpec = FennoDexApplication.getSpecItem<IHero>(left.RefId);
			IHero rightSpec = FennoDexApplication.getSpecItem<IHero>(right.RefId);
			if (leftSpec.Quality != rightSpec.Quality) {
				return rightSpec.Quality.CompareTo(leftSpec.Quality);
			}
			return right.Level.CompareTo(left.Level);
		});

		// Old items are destroyed at once so the grid only lays out the new ones.
		while (gridTrans.childCount != 0) {
			DestroyImmediate(gridTrans.GetChild(0).gameObject);
		}
		for (int i = 0; i < showList.Count; i++) {
			GameObject item = Instantiate(itemPrefab) as GameObject;
			LuaUtil.initGameObject(item, gridTrans, i.ToString());
			// The item gets its hero as "data" and this screen as "uiRoot".
			Dictionary<string, object> itemParam = new Dictionary<string, object>();
			itemParam.Add("data", showList[i]);
			itemParam.Add("uiRoot", this);
			UIController itemCtrl = item.GetComponent<UIController>();
			itemCtrl.transData = itemParam;
			itemCtrl.init(itemParam);
		}
		gridTrans.GetComponent<UIGrid>().Reposition();
	}
}
