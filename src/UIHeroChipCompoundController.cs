/*
 * Shows a set of heroes. init keeps the raw param in transData, clones heroInfoPrefab under anchor
 * for each DHero and gives each item its hero and the camera. It then fires the UI manager's
 * fireworks effect.
 */
using com.model.thrift.game;
using FennoDex.Util;
using System.Collections.Generic;
using FennoDex.UI;

public class UIHeroChipCompoundController:UIController 
{
    public UnityEngine.Object heroInfoPrefab;

    public UnityEngine.Transform cameraTrans;

    public UnityEngine.Transform anchor;



	public override void init(object param)
	{
		transData = param;

		// param must be a List<DHero>; any other type makes the as-cast null, and reading Count
		// then throws NullReferenceException.
		List<DHero> heroDatas = param as List<DHero>;
		for (int i = 0; i < heroDatas.Count; i++)
		{
			UnityEngine.GameObject obj = UnityEngine.Object.Instantiate(heroInfoPrefab) as UnityEngine.GameObject;
			LuaUtil.initGameObject(obj, anchor, null);
			UIPubHeroExtractionItemController itemCtrl = obj.GetComponent<UIPubHeroExtractionItemController>();
			itemCtrl.setData(heroDatas[i], cameraTrans);
		}

		UIManager.Instance.fireworksEffects();
	}
}
