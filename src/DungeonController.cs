using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Controller;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Util;
using UnityEngine;
using com.model.bean.game.spec;
using com.model.thrift.game;

/// <summary>
/// The controller of one dungeon layer under the home scene (a child of the underground named
/// after its layer): holds the layer's data, its monsters and the heroes sent in to fight, shows
/// what the layer drops and the buff put on it.
/// </summary>
public class DungeonController : FrameController
{
	/// <summary>
	/// Parent of the layer's monsters; each HomeMonsterController below it is named after its
	/// slot ("1", "2" ...).
	/// </summary>
	public Transform monsterRoot;

	/// <summary>
	/// Parent of the heroes fighting in the layer.
	/// </summary>
	public Transform roleRoot;

	/// <summary>
	/// Shown while a buff is on the layer; hideBuff hides it.
	/// </summary>
	public GameObject buff;

	/// <summary>
	/// The figure a hero sent into the layer is made from (a HomeHeroController).
	/// </summary>
	public GameObject rolePrefab;

	/// <summary>
	/// Where the layer's drops and box appear by default.
	/// </summary>
	public Transform dropAnchor;

	/// <summary>
	/// The treasure box shown by creatBox (a DungeonBoxController).
	/// </summary>
	public GameObject boxPrefab;

	/// <summary>
	/// The layer's challenge button (its DungeonChallenageController), set up again by init when
	/// the layer's data changes.
	/// </summary>
	public DungeonChallenageController challenageCtrl;

	/// <summary>
	/// Distance from the camera to the middle of the part of the underground it shows.
	/// </summary>
	public float cameraPosOffset = 160;

	/// <summary>
	/// Height of the part of the underground the camera shows.
	/// </summary>
	public float cameraViewPortHeight = 689;

	/// <summary>
	/// The home scene the layer lies under.
	/// </summary>
	public HomeController homeRoot { get; set; }

	/// <summary>
	/// The layer the controller stands for (1 the topmost); also set on the slot of the next
	/// layer to open, which has no data yet.
	/// </summary>
	public int layer { get; set; }

	/// <summary>
	/// The layer's data: the last one given to setData.
	/// </summary>
	public DDungeon data { get; set; }

	/// <summary>
	/// Where the layer's box and drops appear now: dropAnchor, or the coin anchor of the monster
	/// fought.
	/// </summary>
	public Transform boxTrans { get; set; }

	/// <summary>
	/// The hero that came to help in the layer's fight.
	/// </summary>
	public HomeHeroController assistHero { get; set; }

	private List<string> _minuteAwardIdList;

	/// <summary>
	/// The awards the layer's fight won in the last minute, as the city update reports them
	/// (e.g. "r0X25"); once given, they drop one a second over boxTrans while the layer is in
	/// view.
	/// </summary>
	public List<string> minuteAwardIdList
	{
		get { return _minuteAwardIdList; }
		set
		{
			_minuteAwardIdList = value;
			dropIdx = 0;
			dropTimer = 0f;
		}
	}

	/// <summary>
	/// The next award of minuteAwardIdList to drop.
	/// </summary>
	private int dropIdx;
	private float dropTimer;

	private DungeonBoxController box;

	/// <summary>
	/// The name of the layer's box: the first (and only) box point.
	/// </summary>
	private const string BOX_NAME = "box1";

	/// <summary>
	/// Heroes waiting to enter the layer, keyed 1 to Count; EmitHeroAction takes the highest key
	/// each tick and gives it to insertRole.
	/// </summary>
	public Dictionary<int, HeroController> emitTable = new Dictionary<int, HeroController>();

	/// <summary>
	/// The layer's monsters keyed by slot from 1, in the order of the dungeon's MonsterList; the
	/// monster fought is the one at MonsterIdx + 1.
	/// </summary>
	public Dictionary<int, HomeMonsterController> monsterTable = new Dictionary<int, HomeMonsterController>();

	/// <summary>
	/// Takes the layer's data. The first time, the monsters under monsterRoot are put in
	/// monsterTable by slot and given their rows of the dungeon's MonsterList.
	/// </summary>
	public void setData(DDungeon data)
	{
		this.data = data;
		if (monsterTable.Count == 0)
		{
			initMonsters();
		}
	}

	/// <summary>
	/// Whether trans lies in the part of the underground the home camera shows, measured along
	/// the vertical.
	/// </summary>
	public bool isDungeonVisible(Transform trans)
	{
		UndergroundController underground = GetComponentInParent<UndergroundController>();
		float camPosY = underground.CameraTrans.position.y + cameraPosOffset;
		float minViewY = camPosY - cameraViewPortHeight * 0.5f;
		float maxViewY = camPosY + cameraViewPortHeight * 0.5f;
		float posY = trans.position.y;
		return posY >= minViewY && posY <= maxViewY;
	}

	/// <summary>
	/// Where the home camera stands to show the layer in the middle of the part of the
	/// underground it shows (the measure isDungeonVisible uses).
	/// </summary>
	public Vector3 getCameraPosition()
	{
		Vector3 pos = transform.position;
		return new Vector3(pos.x, pos.y - cameraPosOffset, pos.z);
	}

	/// <summary>
	/// Hides the buff shown on the layer.
	/// </summary>
	public void hideBuff()
	{
		if (buff != null)
		{
			buff.SetActive(false);
		}
	}

	/// <summary>
	/// Puts a hero into the layer's fight: it moves under roleRoot, shows, and attacks the monster
	/// being fought.
	/// </summary>
	public void insertRole(HeroController role)
	{
		if (roleRoot != null && role.transform.parent != roleRoot)
		{
			role.transform.parent = roleRoot;
		}
		role.gameObject.SetActive(true);
		HomeMonsterController monster;
		if (data != null && monsterTable.TryGetValue(data.MonsterIdx + 1, out monster))
		{
			role.curTargetCtrl = monster;
			role.pushState("ATTACK", null, true);
		}
	}

	/// <summary>
	/// Sends one of the player's heroes into the layer: its figure is made, hidden, and waits in
	/// emitTable until updateContent lets the waiting heroes in.
	/// </summary>
	public void emitHero(DHero hero)
	{
		GameObject obj = Instantiate(rolePrefab) as GameObject;
		obj.initGameObject(transform, hero.Id_I);
		HomeHeroController ctrl = obj.GetComponent<HomeHeroController>();
		ctrl.setData(hero);
		obj.SetActive(false);
		emitTable.Add(emitTable.Count + 1, ctrl);
	}

	/// <summary>
	/// Takes every hero out of the layer: the figures fighting under roleRoot (the helping hero
	/// among them) and those still waiting in emitTable are destroyed.
	/// </summary>
	public void clearHero()
	{
		foreach (HeroController hero in emitTable.Values)
		{
			if (hero != null)
			{
				Destroy(hero.gameObject);
			}
		}
		emitTable.Clear();
		if (roleRoot != null)
		{
			foreach (HeroController hero in roleRoot.GetComponentsInChildren<HeroController>(true))
			{
				Destroy(hero.gameObject);
			}
		}
		assistHero = null;
	}

	/// <summary>
	/// Brings the layer up to date after its data changed: the heroes waiting in emitTable enter
	/// one by one (EmitHeroAction on this object, fired by "Game.EmitHero").
	/// </summary>
	public void updateContent()
	{
		if (emitTable.Count > 0)
		{
			GameEvent emit = LuaUtil.createGameEvent("Game.EmitHero");
			emit.Param.Add("delay", "0");
			EventManager.Instance.pushEvent(emit, gameObject);
		}
	}

	/// <summary>
	/// Shows the layer's treasure box over boxTrans (made once from boxPrefab, then moved and
	/// shown again); a count of 0 or less shows none. The box is named after its box point from 1
	/// ("box1"): the box screen reads the layer's BoxType and the collect request its BoxPoint from
	/// the name's last digit.
	/// </summary>
	public void creatBox(int boxNum)
	{
		if (boxNum <= 0)
		{
			destoryBox();
			return;
		}
		Transform anchor = boxTrans != null ? boxTrans : dropAnchor;
		if (box == null)
		{
			GameObject obj = Instantiate(boxPrefab) as GameObject;
			obj.initGameObject(anchor, BOX_NAME);
			box = obj.GetComponent<DungeonBoxController>();
		}
		else if (box.transform.parent != anchor)
		{
			box.gameObject.initGameObject(anchor, BOX_NAME);
		}
		box.gameObject.SetActive(true);
		box.setData(this);
	}

	/// <summary>
	/// Hides the layer's treasure box, if it has one.
	/// </summary>
	public void destoryBox()
	{
		if (box != null && box.gameObject.activeSelf)
		{
			box.destoryBox();
		}
	}

	/// <summary>
	/// Drops the minute's awards one a second over boxTrans, the first at once, while the layer
	/// is in view; the list is cleared after the last.
	/// </summary>
	protected void Update()
	{
		if (_minuteAwardIdList == null || boxTrans == null)
		{
			return;
		}
		if (_minuteAwardIdList.Count == 0)
		{
			_minuteAwardIdList = null;
			return;
		}
		if (!isDungeonVisible(boxTrans))
		{
			return;
		}
		dropTimer += Time.unscaledDeltaTime;
		if (dropIdx == 0 || dropTimer > 1)
		{
			dropTimer = 0f;
			LuaUtil.dungeonDropIcon(this, _minuteAwardIdList[dropIdx], boxTrans);
			dropIdx++;
			if (dropIdx >= _minuteAwardIdList.Count)
			{
				_minuteAwardIdList = null;
				dropIdx = 0;
			}
		}
	}

	/// <summary>
	/// Shows a dropped item over anchor: its icon and its count text ("X5").
	/// </summary>
	public GameObject creatCoin(string icon, string text, Transform anchor)
	{
		GameObject coin = UINode.create("Global", "DropCoin", anchor);
		if (coin == null)
		{
			return null;
		}
		UISprite sprite = coin.GetComponentInChildren<UISprite>();
		if (sprite != null)
		{
			sprite.spriteName = icon;
		}
		UILabel label = coin.GetComponentInChildren<UILabel>();
		if (label != null)
		{
			label.text = text;
		}
		return coin;
	}

	/// <summary>
	/// Fills monsterTable from the monsters under monsterRoot: slot n takes the n-th entry of the
	/// dungeon's MonsterList.
	/// </summary>
	private void initMonsters()
	{
		if (monsterRoot == null)
		{
			return;
		}
		IDungeon spec = FennoDexApplication.getSpecItem<IDungeon>(data.RefId);
		HomeMonsterController[] monsters = monsterRoot.GetComponentsInChildren<HomeMonsterController>(true);
		foreach (HomeMonsterController monster in monsters)
		{
			int slot;
			if (!int.TryParse(monster.name, out slot) || slot < 1)
			{
				continue;
			}
			if (spec != null && spec.MonsterList != null && slot <= spec.MonsterList.Length)
			{
				monster.setData(FennoDexApplication.getSpecItem<IMonster>(spec.MonsterList[slot - 1]));
			}
			monsterTable[slot] = monster;
		}
	}
}
