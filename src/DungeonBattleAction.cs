/*
 * Hands the battle time label to the state action passed in the event, and when this action
 * finishes switches the boss icon from its "shunsha" child to its "gongji" child.
 */
using UnityEngine;
using FennoDex.Event;

public class DungeonBattleAction : DungeonBattleStateAction
{
	private Transform iconTrans = null;
	
	public override void execute (IEvent e)
	{
		base.execute (e);
		UILabel labelsj = e.Param["shijian"] as UILabel;
		DungeonBattleStateAction sjText = e.Param["action"] as DungeonBattleStateAction;
		UISlider slider = e.Param["xuetiao"] as UISlider;
		Transform bossIcon = e.Param["iconTrans"] as Transform;
		UILabel bossLabel = bossIcon.FindChild("shunsha").FindChild("henxian").FindChild("shuliang").gameObject.GetComponent<UILabel>();
		// The label goes to the action given in the event, not to this one.
		sjText.text = labelsj;
		iconTrans = bossIcon;
	}
	
	protected override void onFinish ()
	{
		iconTrans.FindChild("shunsha").gameObject.SetActive(false);
		iconTrans.FindChild("gongji").gameObject.SetActive(true);
	}
}
