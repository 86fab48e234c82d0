using System.Collections.Generic;
using UnityEngine;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.UI;
using FennoDex.Util;

/// <summary>
/// Controller of the arena scene (its root is Variables "PvpSceneRoot"). It hides the main UI and
/// puts up the arena screen, shows the player's arena team ("selfArena") at roleAnchor, and shows
/// the enemies to challenge ("RandEnemyList", strongest rank first) one per slot of itemArray.
/// </summary>
public class PvpController : SceneController
{
	/// <summary>
	/// Enemy slots in the scene (each with a PvpRoleItemController); slot i shows enemy i of
	/// "RandEnemyList".
	/// </summary>
	public Transform[] itemArray;

	/// <summary>
	/// Where the heroes of the player's arena team stand, in team order.
	/// </summary>
	public Transform[] roleAnchor;

	/// <summary>
	/// Prefab of a hero figure (a UIHeroController).
	/// </summary>
	public Object roleRoot;

	private GameObject pvpUI;

	// The figures now shown: the player's team and one per enemy slot.
	private List<GameObject> selfRoles = new List<GameObject>();
	private GameObject[] enemyRoles;

	void Start()
	{
		UIMainController.Instance.gameObject.SetActive(false);

		pvpUI = UINode.create("PvpScene", "UIPvp", UIManager.Instance.uiMainAttach);
		pvpUI.GetComponent<UIPvpController>().init();

		updateRole();

		foreach (Transform item in itemArray)
		{
			updateThumbs(item);
		}

		AudioManager.instance.playMusic("backGroundMusic", 1f);
	}

	/// <summary>
	/// A tap on an enemy slot opens that enemy's prepare screen, as the other scenes pass their
	/// taps to what they hit.
	/// </summary>
	void Update()
	{
		GameObject hit;
		if (checkClick(cameraObject == null ? null : cameraObject.GetComponent<Camera>(), out hit))
		{
			OpenPvpPrepareController slot = hit.GetComponent<OpenPvpPrepareController>();
			if (slot != null)
			{
				slot.onClick();
			}
		}
	}

	/// <summary>
	/// Shows the player's arena team again from "selfArena": hero i of its HeroList stands at
	/// roleAnchor[i], facing the enemies. Without a record no hero is shown.
	/// </summary>
	public void updateRole()
	{
		foreach (GameObject role in selfRoles)
		{
			DestroyImmediate(role);
		}
		selfRoles.Clear();

		if (!FennoDexApplication.Instance.Variables.ContainsKey("selfArena"))
		{
			return;
		}
		DArena selfArena = FennoDexApplication.Instance.Variables["selfArena"] as DArena;
		if (selfArena.HeroList == null)
		{
			return;
		}
		for (int i = 0; i < selfArena.HeroList.Count && i < roleAnchor.Length; i++)
		{
			selfRoles.Add(createRole(selfArena.HeroList[i], roleAnchor[i], true));
		}
	}

	/// <summary>
	/// Shows in one slot of itemArray its enemy of "RandEnemyList": the first hero of the enemy's
	/// team facing the player, and the enemy's name and rank in the slot's TextMesh children "name"
	/// and "rank". The slot's PvpRoleItemController keeps the enemy for the enemy prepare screen. A
	/// slot without an enemy is hidden and keeps none.
	/// </summary>
	public void updateThumbs(Transform item)
	{
		int idx = System.Array.IndexOf(itemArray, item);
		if (idx < 0)
		{
			return;
		}
		if (enemyRoles == null)
		{
			enemyRoles = new GameObject[itemArray.Length];
		}
		if (enemyRoles[idx] != null)
		{
			DestroyImmediate(enemyRoles[idx]);
			enemyRoles[idx] = null;
		}

		List<DArena> enemyList = null;
		if (FennoDexApplication.Instance.Variables.ContainsKey("RandEnemyList"))
		{
			enemyList = FennoDexApplication.Instance.Variables["RandEnemyList"] as List<DArena>;
		}
		PvpRoleItemController roleItem = item.GetComponent<PvpRoleItemController>();
		if (enemyList == null || idx >= enemyList.Count)
		{
			roleItem.arenaData = null;
			item.gameObject.SetActive(false);
			return;
		}
		item.gameObject.SetActive(true);

		DArena enemy = enemyList[idx];
		roleItem.arenaData = enemy;
		item.FindChild("name").GetComponent<TextMesh>().text = enemy.Name;
		item.FindChild("rank").GetComponent<TextMesh>().text = enemy.Ranking_K.ToString();

		if (enemy.HeroList != null && enemy.HeroList.Count > 0)
		{
			enemyRoles[idx] = createRole(enemy.HeroList[0], item, false);
		}
	}

	/// <summary>
	/// A hero figure under parent, seen through the scene camera, standing idle.
	/// </summary>
	private GameObject createRole(DHero hero, Transform parent, bool right)
	{
		GameObject role = Instantiate(roleRoot) as GameObject;
		LuaUtil.initGameObject(role, parent, "role");
		UIHeroController roleCtrl = role.GetComponent<UIHeroController>();
		roleCtrl.refCameraTrans = cameraTrans;
		roleCtrl.setData(hero);
		roleCtrl.setBaseAnimation("idle", 1f);
		if (right)
		{
			roleCtrl.turnRight();
		}
		else
		{
			roleCtrl.turnLeft();
		}
		return role;
	}

	/// <summary>
	/// The arena screen hangs under the shared UI root, not under this scene, so it is destroyed
	/// here.
	/// </summary>
	protected void OnDestroy()
	{
		if (pvpUI != null)
		{
			DestroyImmediate(pvpUI);
		}
		base.OnDestroy();
	}
}
