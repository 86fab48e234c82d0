using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Util;
using FennoDex.Event;

/// <summary>
/// One level icon on the skyland map. The level's monster stands on it while it is in view of the
/// camera, and a tap opens the level's detail screen (UISkyDetail in the Sky bundle) with its
/// DSkyland record.
/// </summary>
public class SkyLevelItemController : LevelItemController
{
	public DSkyland levelData { get; private set; }

	public ISkyland levelSpec { get; private set; }

	private GameObject monster;

	public override void initLevelItem(Thrift.Protocol.TBase levelData, Transform cameraTrans)
	{
		this.levelData = levelData as DSkyland;
		levelSpec = FennoDexApplication.getSpecItem<ISkyland>(this.levelData.RefId);

		refCameraTrans = cameraTrans;

		// The scroll list reuses the icon for other levels, so the previous level's monster goes
		// before this level's is shown.
		onUnload();
		onReload();
	}

	public override void onClick()
	{
		GameEvent e = LuaUtil.createGameEvent("Game.PopUI");
		e.Param.Add("uiName", "UISkyDetail");
		e.Param.Add("bundleName", "Sky");
		e.Param.Add("param", levelData);
		EventManager.Instance.pushEvent(e, FennoDexApplication.Instance.gameObject);
	}

	/// <summary>
	/// Places the level's monster, idle, on the monster anchor.
	/// </summary>
	protected override void onReload()
	{
		IMonster monsterSpec = FennoDexApplication.getSpecItem<IMonster>(levelSpec.MonsterId);
		monster = Instantiate(monsterPrefab) as GameObject;
		LuaUtil.initGameObject(monster, monsterAnchor, monsterSpec.Id);

		UIMonsterController monsterCtrl = monster.GetComponent<UIMonsterController>();
		monsterCtrl.refCameraTrans = refCameraTrans;
		monsterCtrl.setData(monsterSpec);
		monsterCtrl.setBaseAnimation("idle", 1.0f);

		Loaded = true;
	}

	protected override void onUnload()
	{
		if (monster != null)
		{
			DestroyImmediate(monster);
			monster = null;
		}

		Loaded = false;
	}
}
