/*
 * Builds the food menu for the tier tab that was clicked. For the first three tabs, the presence
 * of a "caipu1" key in the shared variables chooses between the regular menus and their stove
 * variants. The fourth tab builds the activity menu, and any other name does nothing.
 */
using UnityEngine;
using FennoDex.Delegate;
using FennoDex.Event;
using FennoDex.Application;

public class SwitchMenuDelegate : UIDelegate {
	public GameObject menuCtrl;


	public void onClick(GameObject obj){

		if(obj.name.Equals("Toggle1-1")){
			// Only the key's presence matters, not its value; without the key, the stove version
			// of the same tier is built.
			if(FennoDexApplication.Instance.Variables.ContainsKey("caipu1")){
				menuCtrl.gameObject.GetComponent<UIFoodMenuController>().createPrimaryMenu();
			}else{
				menuCtrl.gameObject.GetComponent<UIFoodMenuController>().createStovePrimaryMenu();
			}



		}else  if(obj.name.Equals("Toggle1-2")){
			if(FennoDexApplication.Instance.Variables.ContainsKey("caipu1")){
				menuCtrl.gameObject.GetComponent<UIFoodMenuController>().createIntermediateMenu();
			}else{
				menuCtrl.gameObject.GetComponent<UIFoodMenuController>().createStoveIntermediateMenu();
			}


		}else if(obj.name.Equals("Toggle1-3")){
			if(FennoDexApplication.Instance.Variables.ContainsKey("caipu1")){
				menuCtrl.gameObject.GetComponent<UIFoodMenuController>().createAdvancedMenu();
			}else{
				menuCtrl.gameObject.GetComponent<UIFoodMenuController>().createStoveAdvancedMenu();
			}


		}else  if(obj.name.Equals("Toggle1-4")){

			// The activity tab does not check "caipu1".
			menuCtrl.gameObject.GetComponent<UIFoodMenuController>().createActivityMenu();

		}
	}
}
