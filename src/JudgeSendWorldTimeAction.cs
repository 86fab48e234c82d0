/*
 * Timed action that, when its timer fires, calls changeContrlSend(false) on the chat UI
 * controller.
 */
using FennoDex.Action;
using FennoDex.Event;
using FennoDex.UI;
using FennoDex.Resource;
using UnityEngine;
using FennoDex.Util;

public class JudgeSendWorldTimeAction : TimingAction {

	public JudgeSendWorldTimeAction(){
	}

	public override void execute(IEvent e)
	{
		base.execute(e);
	}
	/// <summary>
	/// Called by TimingAction when the timer elapses; execute only starts the base timing.
	/// </summary>
	protected override void handleInvoke(){
		UIChatController.Instance.changeContrlSend(false);
	}
}
