/*
 * Displays a monster as a cached avatar model and can render it into a head texture. onReload
 * loads the avatar from the cache under the spec's Type, sets its variant, facing and colour, and
 * shrinks it by the spec's Volume when a head texture is needed. onUnload hands the avatar back to
 * the cache under the same keys. generateMonsterTexture builds a temporary monster root, gives it
 * the spec and a facing, and returns the rendered texture.
 */
using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using UnityEngine;
using com.model.bean.game.spec;
using System;

public class UIMonsterController : UIRoleController
{
    /// <summary>
    /// Tint applied to the avatar in onReload; the default is white.
    /// </summary>
    Color _avatorColor = Color.white;

    public IMonster spec { get; set; }

    public Color avatorColor
    {
        get { return _avatorColor; }
        set { _avatorColor = value; }
    }

    /// <summary>
    /// 设置角色数据
    /// </summary>
    /// <param name="data">设置角色对应的数据</param>
    public void setData(IMonster data)
    {
        this.spec = data;
    }

    /// <summary>
    /// Builds the avatar only when none is held, so a repeated reload just marks the controller as
    /// loaded again and reapplies the head-texture scaling.
    /// </summary>
    protected override void onReload()
    {
        //avator对象表示已经被加载完成来
        if (avator == null)
        {
            avator = CacheManager.loadGameObject(spec.Type, spec.Type);
            avatorCtrl = avator.GetComponent<RoleAvatorController>();
            if (spec == null)
            {
                avatorCtrl.updateMonsterAvator(1, 2);
            }
            else
            {
                // The variant number is the text after the first '-' in Type, e.g. "x-3" gives 3.
                // Without a dash the whole Type is parsed.
                string temp = spec.Type;
                int idx = temp.IndexOf("-");
                temp = temp.Substring(idx + 1);
                avatorCtrl.updateMonsterAvator(int.Parse(temp), spec.Idx);
            }

            avatorCtrl.baseAnimation = baseAnimation;
            avatorCtrl.rate = rate;
            LuaUtil.initGameObject(avator, transform, spec.Type);
            avatorCtrl.exchangeLayer(avator, gameObject.layer);

            animationObj = avatorCtrl.getAnimationObject();
            if (isRight)
            {
                avatorCtrl.convertZ(animationObj);
                avatorCtrl.turnRightImpl();
            }
            else
            {
                avatorCtrl.turnLeftImpl();
            }
            avatorCtrl.setAvatorColor(avator, avatorColor);
        }
        Loaded = true;
        if (needHeadTex) 
        {
            if (avatorCtrl != null)
            {
                hasGenerated = true;
                // Larger volumes are scaled down more so they fit the head texture: 1 gives 0.8, 2
                // gives 0.7, 3 gives 0.55 and 4 gives 0.5. Any other volume keeps its current
                // scale.
                if (spec.Volume == 1) 
                {
                    avatorCtrl.transform.localScale = new Vector3(0.8f, 0.8f, 1.0f);
                }
                else if (spec.Volume == 2)
                {
                    avatorCtrl.transform.localScale = new Vector3(0.7f, 0.7f, 1.0f);
                }
                else if (spec.Volume == 3)
                {
                    avatorCtrl.transform.localScale = new Vector3(0.55f, 0.55f, 1.0f);
                }
                else if (spec.Volume == 4)
                {
                    avatorCtrl.transform.localScale = new Vector3(0.5f, 0.5f, 1.0f);
                }
            }
            hasGenerated = true;
        }
    }

    protected override void onUnload()
    {
        if (avator != null)
        {
            // Returns the instance under the same two keys it was loaded with, then drops every
            // reference to it.
            CacheManager.unloadGameObject(spec.Type, spec.Type, avator);
            avator = null;
            avatorCtrl = null;
            animationObj = null;
        }
        Loaded = false;
    }

    public static RenderTexture generateMonsterTexture(IMonster roleData, bool isRight,int cameraSize) 
    {
        // Returns null for a null spec, without creating a root.
        if (roleData == null)
        {
            return null;
        }
        UnityEngine.Object original = ResourceManager.Instance.loadFromBundle("Global", "UIMonsterRoot");
        GameObject obj = GameObject.Instantiate(original) as GameObject;
        LuaUtil.initGameObject(obj, GameObject.Find("Cache").transform, null);
        // Each call moves its root 500 units further along x by post-incrementing index, e.g. the
        // first call with index 0 adds no offset and the next adds 500, so roots made one after
        // another do not overlap.
        obj.transform.localPosition = obj.transform.localPosition + new Vector3(index++ * 500, 500, 0);
        UIMonsterController ctrl = obj.GetComponent<UIMonsterController>();
        ctrl.setData(roleData);
        if (isRight)
        {
            ctrl.turnRight();
        }
        else
        {
            ctrl.turnLeft();
        }
        return ctrl.generateHeadTexture(cameraSize);
    }
}
