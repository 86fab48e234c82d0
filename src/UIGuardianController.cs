/*
 * Loads and releases a guardian avatar through the cache for a role view. One of the setData
 * overloads must run before a reload, since onReload names the cached object from the prefab and
 * evolution stage it records. generateGuardianHeadTexture builds a separate root object to render
 * a head texture.
 */
using System;
using UnityEngine;
using FennoDex.Application;
using FennoDex.Cache;
using FennoDex.Event;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Util;

public class UIGuardianController : UIRoleController
{
	private IGuardian guardianSpec;
	private string avatorName;

	public void setData(DGuardian data){
		guardianSpec = FennoDexApplication.getSpecItem<IGuardian> ( data.RefId);
		IGuardianEvolution evoSpec = FennoDexApplication.getSpecItem<IGuardianEvolution> ( data.EvoLevel.ToString ( ));

		// The name is the prefab plus the evolution stage, e.g. stage 2 gives the prefab followed
		// by -2; the two-argument overload takes the stage directly.
		avatorName = guardianSpec.Prefab + "-" + evoSpec.EvolutionStage;
	}

	public void setData( string refId, int evoStage){
		guardianSpec = FennoDexApplication.getSpecItem<IGuardian> ( refId);
		avatorName = guardianSpec.Prefab + "-" + evoStage;
	}

	protected override void onReload(){
		// Loads only when no avatar is held, so repeated reloads reuse the existing one.
		if (avator == null) {
			avator = CacheManager.loadGameObject(guardianSpec.Prefab , avatorName );
			LuaUtil.initGameObject( avator, this.transform, avatorName);
			avatorCtrl = avator.GetComponent<RoleAvatorController> ();
			avatorCtrl.baseAnimation = baseAnimation;
			avatorCtrl.rate = rate;
			avatorCtrl.exchangeLayer( avator , gameObject.layer );
			animationObj = avatorCtrl.getAnimationObject();
			avatorCtrl.animationCallback = new RoleAvatorController.CALLBACK(handleAnimation);
			
			if( isRight )
			{
				avatorCtrl.turnRightImpl();
			}else{
				avatorCtrl.turnLeftImpl();
			}
		}
		
		Loaded = true;
	}

	protected override void onUnload(){
		if (avator != null) {
			// Returns the instance to the cache under the same prefab and name it was loaded with,
			// then drops every reference so the next reload loads afresh.
			CacheManager.unloadGameObject(guardianSpec.Prefab , avatorName , avator );
			avator = null;
			avatorCtrl = null;
			animationObj = null;
		}
		Loaded = false;
	}

	public static UnityEngine.RenderTexture generateGuardianHeadTexture( DGuardian roleData, bool isRight, int cameraSize){
		if (roleData == null)
			return null;

		UnityEngine.Object loader = FennoDex.Resource.ResourceManager.Instance.loadFromBundle ("Global", "UIGuardianRoot");
		GameObject guardianRoot = UnityEngine.Object.Instantiate(loader) as GameObject;
		LuaUtil.initGameObject( guardianRoot, GameObject.Find ("Cache").transform, null);
		// move a little
		guardianRoot.transform.localPosition += new Vector3 (index++ * 150, 0, 0);
		UIGuardianController ctrl = guardianRoot.GetComponent<UIGuardianController> ();

		ctrl.setData (roleData);

		if (isRight) {
			ctrl.turnRight ();
		} else {
			ctrl.turnLeft ();
		}

		return ctrl.generateHeadTexture (cameraSize);
	}

}
