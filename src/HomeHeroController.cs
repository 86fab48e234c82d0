using System.Collections.Generic;
using UnityEngine;
using FennoDex.Event;
using FennoDex.Util;
using com.model.thrift.game;

/// <summary>
/// A hero walking in the home city or fighting in one of its dungeon layers. Its states
/// (pushState) run every frame; HomeHeroActionListener on its object ends them when their moves
/// finish.
/// </summary>
public class HomeHeroController : HeroController
{
	/// <summary>
	/// The label over the hero's head, showing where it heads for (its building, one-based, or
	/// the dungeon layer it helps in).
	/// </summary>
	public GameObject title;

	/// <summary>
	/// The text of the title label.
	/// </summary>
	public TextMesh text;

	/// <summary>
	/// True while the hero is under a dungeon buff; DungeonBuffFinishAction clears it when the
	/// buff's time is over.
	/// </summary>
	public bool isInDungeonBuff { get; set; }

	/// <summary>
	/// True for a copy of a hero sent to help in a dungeon layer; such a copy is destroyed when
	/// it gets home instead of staying in the city.
	/// </summary>
	public bool isAssist { get; set; }

	/// <summary>
	/// The dungeon layer the hero helps in.
	/// </summary>
	public DDungeon curDungeonData { get; set; }

	/// <summary>
	/// The home hero's states: NORMAL (idle), MOVE (walk to "position"), RUN (run to "position"),
	/// GO_HOME (run back to the building at "position", after a cheer when "jump" is true),
	/// GO_DUNGEON (run over the dungeon layer the hero helps in) and ATTACK (fight the target in
	/// a dungeon layer). The param's entries are copied onto the state; unknown names push
	/// nothing.
	/// </summary>
	public override void pushState(string name, Dictionary<string, object> param, bool immediate)
	{
		HeroState state = null;
		switch (name)
		{
			case "NORMAL":
				state = new BattleHeroNormalState();
				break;
			case "MOVE":
				state = new BattleHeroMoveState();
				break;
			case "RUN":
				state = new HeroRunState();
				break;
			case "GO_HOME":
				state = new HomeHeroGoHomeState();
				break;
			case "GO_DUNGEON":
				state = new HomeHeroGoDungeonState();
				break;
			case "ATTACK":
				state = new HomeHeroAttackState();
				break;
			default:
				return;
		}
		if (param != null)
		{
			foreach (string key in param.Keys)
			{
				state.param[key] = param[key];
			}
		}
		fsm.pushState(state, immediate);
	}

	/// <summary>
	/// Sends the hero back to the building at position pos of the home city (GO_HOME), running
	/// along its own height; with jump it cheers first. immediate is pushState's: false queues the
	/// state under the current one.
	/// </summary>
	public void goHome(int pos, bool jump, bool immediate)
	{
		Dictionary<string, object> param = FennoDex.StateMachine.State.createParam();
		param.Add("position", getBuildingPosition(pos));
		param.Add("jump", jump);
		pushState("GO_HOME", param, immediate);
	}

	/// <summary>
	/// Sends the hero into the hero bag: it runs (or walks) to the building at position pos, with
	/// jump after a cheer, and disappears there ("Game.MoveDisappear" on its own actions, which
	/// destroys its object at the end).
	/// </summary>
	public void goBagList(int pos, bool run, bool jump)
	{
		// Actions that fired during an earlier state may fire again for this event.
		gameObject.GetComponent<FennoDex.Action.ActionProcessor>().reset();

		GameEvent evt = LuaUtil.createGameEvent("Game.MoveDisappear");
		evt.Param.Add("roleCtrl", this);
		// The move works in the parent's local space.
		evt.Param.Add("targetPos", transform.parent.InverseTransformPoint(getBuildingPosition(pos)));
		evt.Param.Add("run", run);
		evt.Param.Add("jump", jump);
		EventManager.Instance.pushEventAndExcute(evt, gameObject);
	}

	/// <summary>
	/// Where the hero stands at the building of position pos (world space): the building's x at
	/// the hero's own height; the hero's own place when the city has no building there.
	/// </summary>
	private Vector3 getBuildingPosition(int pos)
	{
		Vector3 position = transform.position;
		HomeController home = ctrlRoot as HomeController;
		BuildingController building;
		if (home != null && home.buildingTable.TryGetValue(pos, out building))
		{
			position.x = building.transform.position.x;
		}
		return position;
	}

	private void Update()
	{
		fsm.run();
	}
}
