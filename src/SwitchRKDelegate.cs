/*
 * Switches the food screen between restaurant and kitchen modes: "Toggle-1" calls
 * restaurantMethod, "Toggle-2" calls kitchenMethod, and other names do nothing.
 */
using UnityEngine;
using FennoDex.Delegate;

public class SwitchRKDelegate : UIDelegate {

	public GameObject foodCtrl;

	public void onClick(GameObject obj){


		
		if(obj.name.Equals("Toggle-1")){

			foodCtrl.gameObject.GetComponent<UIFoodController>().restaurantMethod();

		}

		if(obj.name.Equals("Toggle-2")){

			foodCtrl.gameObject.GetComponent<UIFoodController>().kitchenMethod();


		}



	}

}
