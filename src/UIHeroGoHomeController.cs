/*
 * Shows a hero's card while the home camera is in its hero-moving mode. init keeps the hero passed
 * in, and Start, which runs after it, sets isMoveHero on the home camera, hides the main UI menu
 * bar and spawns a hero list item filled through heroDetailInfo.
 */
using UnityEngine;
using FennoDex.Application;
using FennoDex.Util;
using LitJson;
using com.model.bean.game.spec;
using com.model.thrift.game;

public class UIHeroGoHomeController : UIController {

	public DHero heroData;
	public Transform avatorTran;
	public GameObject roleRoot;
	public GameObject viewCamera;
	
	public override void init (object param) {
		transData = param;
	}
		
	private void Start () {
		initBackground ();
        GameObject homeObj = FennoDexApplication.Instance.Variables["HomeRoot"] as GameObject;
        HomeController hc = homeObj.GetComponent<HomeController>();
        hc.cameraInst.isMoveHero = true;
        heroData = transData as DHero;
        UIMainController.Instance.gameObject.SetActive(false);   //隐藏UI菜单条

		GameObject roleObj = Object.Instantiate(roleRoot) as GameObject;
        roleObj.initGameObject( avatorTran,"avator");
        UIHeroCommonListItemController roleCtrl = roleObj.GetComponent<UIHeroCommonListItemController>();
        roleCtrl.heroDetailInfo(heroData,viewCamera.transform);
        // With the diban collider turned off, the card no longer takes touches.
        roleCtrl.transform.FindChild("diban").GetComponent<BoxCollider>().enabled = false;
	}
}
