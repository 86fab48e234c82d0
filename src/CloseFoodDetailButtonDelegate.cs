/*
 * Removes the FoodHero shared variable, then hides the menu detail panel and its head icon.
 */
using FennoDex.Application;
using FennoDex.Delegate;
using FennoDex.UI;
using UnityEngine;
public class CloseFoodDetailButtonDelegate : UIDelegate
{
	public GameObject menuDetailObj;
	public void onClick(GameObject obj)
	{
		if(FennoDexApplication.Instance.Variables.ContainsKey("FoodHero"))
		{
			FennoDexApplication.Instance.Variables.Remove("FoodHero");
		}

        menuDetailObj.SetActive(false);

        menuDetailObj.GetComponent<UIMenuDetailController>().headIcon.SetActive(false);
	}
}
