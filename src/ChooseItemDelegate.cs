/*
 * Reads the clicked object's parent name as an integer and passes it to the wild adventure
 * controller as the chosen method. A non-numeric name makes int.Parse throw.
 */
using UnityEngine;
using FennoDex.Delegate;

public class ChooseItemDelegate : UIDelegate
{
	public GameObject uiWildAdventureItemChooseCtrl;

	private int attribute;

	public void onClick(GameObject obj)
	{
		attribute = int.Parse (obj.transform.parent.name);
		Debug.Log (attribute);
		uiWildAdventureItemChooseCtrl.GetComponent<UIWildAdventureItemChooseController> ().wildAdventureCtrl.setCurrentChooseMethod (attribute);
	}
}
