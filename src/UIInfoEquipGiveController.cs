using System.Collections.Generic;
using UnityEngine;

using FennoDex.Application;
using FennoDex.Util;

using com.model.thrift.game;
using com.model.bean.game.spec;

/// <summary>
/// Replace-equipment screen opened from the hero info (UIEquipReplace): its param is the item the
/// hero wears (a DEquip), and it lists the backpack items that can take its place (same slot and
/// equipment type), best quality first, one item each; an item then hands itself and the hero in
/// "HeroInfoData" to the exchange. HeroFiltInfoGiveEquipDelegate filters the list by quality.
/// </summary>
public class UIInfoEquipGiveController : UIController
{
	/// <summary>
	/// Grid the equipment items are placed in.
	/// </summary>
	public Transform gridTrans;

	/// <summary>
	/// Prefab of one equipment item (UIInfoEquipGiveItemController).
	/// </summary>
	public Object itemPrefab;

	public override void init(object param)
	{
		transData = param;
		// With no quality chosen every item is listed.
		sortAndFilt(0, new bool[3]);
	}

	void Start()
	{
		initBackground();
	}

	/// <summary>
	/// Rebuilds the list. attribute 0 keeps every job, another value only items of that job.
	/// quality[i] keeps items of quality i + 1; with no entry set, as with all set, every quality
	/// is kept. Items are sorted by quality, then combined level, highest first.
	/// </summary>
	public void sortAndFilt(int attribute, bool[] quality)
	{
		DEquip worn = transData as DEquip;
		IEquip wornSpec = FennoDexApplication.getSpecItem<IEquip>(worn.RefId);
		List<DEquip> equipList = FennoDexApplication.Instance.Variables["EquipList"] as List<DEquip>;
		bool anyQuality = false;
		for (int i = 0; i < quality.Length; i++) {
			anyQuality = anyQuality || quality[i];
		}

		List<DEquip> showList = LuaUtil.FindAllFromList<DEquip>(equipList, delegate(DEquip equip) {
			IEquip spec = FennoDexApplication.getSpecItem<IEquip>(equip.RefId);
			if (spec.Type != wornSpec.Type || spec.EquipType != wornSpec.EquipType) {
				return false;
			}
			if (attribute != 0 && spec.Job != attribute) {
				return false;
			}
			if (!anyQuality) {
				return true;
			}
			int index = spec.Quality - 1;
			return index >= 0 && index < quality.Length && quality[index];
		});
		showList.Sort(delegate(DEquip left, DEquip right) {
			IEquip leftSpec = FennoDexApplication.getSpecItem<IEquip>(left.RefId);
			IEquip rightSpec = FennoDexApplication.getSpecItem<IEquip>(right.RefId);
			if (leftSpec.Quality != rightSpec.Quality) {
				return rightSpec.Quality.CompareTo(leftSpec.Quality);
			}
			if (left.Quality != right.Quality) {
				return right.Quality.CompareTo(left.Quality);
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
			// The item gets its equipment as "data" and this screen as "uiRoot".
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
