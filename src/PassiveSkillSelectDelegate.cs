/*
 * Pushes UICombatPrepareSkill from the Global bundle, passing the Inspector-assigned combat
 * preparation controller.
 */
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Event;
using FennoDex.UI;

public class PassiveSkillSelectDelegate : UIDelegate
{
		public UICombatPrepareController uiRootCtrl;
	
		public PassiveSkillSelectDelegate ()
		{
		}
	
		public void onClick (GameObject obj)
		{
			UIManager.pushUI ("Global", "UICombatPrepareSkill", uiRootCtrl);
		}
}
