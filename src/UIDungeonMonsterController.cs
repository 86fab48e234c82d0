/*
 * Monster view for a dungeon slot. It builds its avatar on the first reload and dims it when it is
 * not the monster currently being fought; isDisable and unDisable switch that dimming.
 */
using System;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Application;
using Object = System.Object;
using String = System.String;
using com.model.thrift.game;
using com.model.bean.game.spec;
using HeroService = FennoDex.Model.Service.HeroService;


public class UIDungeonMonsterController : UIMonsterController {

    public GameObject hpBarPrefab;
    public GameObject timeAction;

    public UIUndergroundInfoController underCtrl{get;set;}

    public int monsterId{get;set;}

    public void isDisable()
    {
        if(avatorCtrl!=null)
        {
            // Dark grey tint: 0.2 on each color channel, with full alpha.
            avatorCtrl.setAvatorColor(avator.gameObject, new Color(0.2f, 0.2f, 0.2f, 1f));
        }
    }

    public void unDisable()
    {

        if (avatorCtrl != null)
        {
            avatorCtrl.resetAvatorColor(avator);
        }
    }
    /// <summary>
    /// Creates the avatar only once; later reloads just set Loaded.
    /// </summary>
    protected override void onReload ()
	{
		if(avator == null)
		{
            avator = CacheManager.loadGameObject(spec.Type,spec.Type);

	        avatorCtrl = avator.GetComponent<RoleAvatorController>();

            if (spec == null)
            {
                avatorCtrl.updateMonsterAvator(1, 2);
            }
            else
            {
                var myName = spec.Type;
                // The part after the first '-' of spec.Type must be an integer: "m-12" gives 12.
                var index = myName.IndexOf("-");
                myName = myName.Substring(index + 1);
                avatorCtrl.updateMonsterAvator(int.Parse(myName), spec.Idx);
            }


            avatorCtrl.baseAnimation = baseAnimation;
		    avatorCtrl.rate = rate;
		    
		    
		    LuaUtil.initGameObject(avator,transform,spec.Type);

            // The avatar's great-grandparent name must parse as an integer slot number. While
            // FightState is 1, every slot except MonsterIdx + 1 is dimmed, so with MonsterIdx 0
            // only slot "1" stays lit.
            if (int.Parse(avator.transform.parent.parent.parent.name) != underCtrl.data.MonsterIdx + 1 && underCtrl.data.FightState == 1)
            {
                isDisable();
            }
		    
		    avatorCtrl.exchangeLayer(avator,gameObject.layer);

		    animationObj = avatorCtrl.getAnimationObject();
		    
		    if(isRight)
		    {
		        avatorCtrl.convertZ(animationObj);
		        avatorCtrl.turnRightImpl();
		    }
		    else
		    {
		        avatorCtrl.turnLeftImpl();
		    }
		}
		
		Loaded = true;
	}
	
}
