/*
 * Switches the 2D background: it hides the five numbered children of scene2D, shows the one named
 * by a digit in the clicked object's name, and sets up the hero controller for that number.
 */
using UnityEngine;
using FennoDex.Event;
using FennoDex.Delegate;

public class SwitchBGDelegate : UIDelegate {
	public GameObject scene2D;

	public UIBigHeroPreviewController bigCtrl;

	public void onClick(GameObject obj){
		for (int i = 1; i <= 5; i++) {
			scene2D.transform.FindChild (i.ToString ()).gameObject.SetActive (false);
		}

		// The character at index 7 of the object name is used, so the name needs at least eight
		// characters and a digit in that position for int.Parse.
		string name = obj.name.Substring (7, 1);
		scene2D.transform.FindChild (name).gameObject.SetActive (true);
		bigCtrl.initHeroSprite (int.Parse (name));
		bigCtrl.initboxStateAndName (int.Parse (name));
	}
}
