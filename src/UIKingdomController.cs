/*
 * Builds and shows a king avatar from either live kingdom data or a kingdom spec. setData and
 * setSpec fill data and kingSpec. onReload then loads the "KINGMan" model, attaches title and suit
 * effects, and combines face and equipment parts into one list of element ids for the avatar.
 * onUnload returns the model to CacheManager, and resetAvator runs both to rebuild it. The static
 * generateKingHeadTexture methods create a new root under the "Cache" object, set data or a spec
 * on it, and render a head image.
 */
using System;
using System.Collections.Generic;

using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;

using LitJson;

using com.model.bean.game.spec;
using com.model.thrift.game;
public class UIKingdomController : UIRoleController
{
    public DKingdom data {get; set;}

    public IKingdom kingSpec {get; set;}

    /// <summary>
    /// The first data is always kept; later data replaces it only when its Mark is higher. Example:
    /// with a current Mark of 5, new data with Mark 5 is ignored and new data with Mark 6 is kept.
    /// kingSpec comes from KingdomImage only if no spec was set; for example, KingdomImage 2 looks
    /// up "kingdom-2".
    /// </summary>
    public void setData(DKingdom data) {
        if (this.data == null) {
            this.data = data;
        } else if (this.data.Mark >= data.Mark) {
            return;
        }

        this.data = data;

        if (this.kingSpec == null) {
            String kingdomID = "kingdom-"+this.data.KingdomImage;
            this.kingSpec = FennoDex.Application.FennoDexApplication.getSpecItem<IKingdom>(kingdomID);
        }
    }

    public void setSpec(IKingdom spec) {
        this.kingSpec = spec;
    }

    public void resetAvator() {
        onUnload();
        onReload();
    }

    protected override void onReload() {
        // Builds the avatar only when none exists and a spec is set; in every case Loaded is set
        // to true afterwards.
        if (this.avator == null && this.kingSpec != null) {
            avator = CacheManager.loadGameObject("Global", "KINGMan");

            avatorCtrl = avator.GetComponent<RoleAvatorController>();
            // The animation name and rate are copied before parenting, so the model gets the
            // values set on this controller.
            avatorCtrl.baseAnimation = this.baseAnimation;
            avatorCtrl.rate = this.rate;

            avator.initGameObject(this.transform, "KINGMan");
        
            this.avatorCtrl.exchangeLayer(avator, this.gameObject.layer);
            if(!K0Util.judgeKingSuitWithKnowKing(data)){
                UnityEngine.Object effect = ResourceManager.Instance.loadFromBundle("Global", "UIKingDetail-effect-1");
                UnityEngine.GameObject effectObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(effect);
                effectObj.initGameObject(avatorCtrl.getComponent("ae-3").transform,"suitEffect");
            }
            Dictionary<String, String> facialInfo = new Dictionary<String, String>();   // like this <'effect-type', 'effect-id'>
            Dictionary<int, String> equipInfo = new Dictionary<int, String>();     // like this <'equip-type': 'item-reference-id'>

            if (data != null)
            {
                // A non-empty CurTitle adds a title object under the "ae-14" part and passes the
                // title to it.
                if (data.CurTitle != null && data.CurTitle != String.Empty)
                {
                    UnityEngine.Object title = ResourceManager.Instance.loadFromBundle("Global", "KINGMan-chenghao");
                    UnityEngine.GameObject titleObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(title);
                    titleObj.initGameObject(avatorCtrl.getComponent("ae-14").transform, "title");
                    UIKingTitleController titleController = titleObj.GetComponent<UIKingTitleController>();
                    titleController.setData(data.CurTitle);
                }

                // With data, the equipment comes from the worn list, keyed by slot Type; items
                // whose spec is missing are skipped.
                foreach (DEquip dEquip in data.EquipList)
                {
                    IEquip equipSpec = FennoDexApplication.getSpecItem<IEquip>(dEquip.RefId);
                    if (equipSpec != null)
                    {
                        equipInfo.setValueWithKeyToDictionary(equipSpec.Type, dEquip.RefId);
                    }
                }
            }
            else
            {
                // Without data, the spec's default equipment is used, and the first item for each
                // slot Type wins.
                foreach(String _equipId in kingSpec.Equip)
                {
                    IEquip equipSpec = FennoDexApplication.getSpecItem<IEquip>(_equipId);
                    if (equipSpec != null && !equipInfo.ContainsKey(equipSpec.Type))
                    {
                        equipInfo.Add(equipSpec.Type, _equipId);
                    }
                }
            }

            // analyze the face's element id
            foreach(String elementId in kingSpec.Face)
            {
                String _elementId = String.Empty;
                // Empty ids and the text "null" are skipped. Other ids need at least two
                // dash-separated parts: the first two parts are kept and the last part becomes 1
                // or 2, depending on the kingdom. Example: "a-b-c" for "kingdom-2" becomes "a-b-2"
                // under the key "a". For any other kingdom id, the stored value is an empty
                // string.
                if (!elementId.Equals(String.Empty) && !elementId.Equals("null"))
                {
                    String[] splits = elementId.Split('-');
                    if (kingSpec.Id.Equals("kingdom-1"))
                    {
                        _elementId = splits[0] + "-" + splits[1] + "-1";
                    } else if (kingSpec.Id.Equals("kingdom-2"))
                    {
                        _elementId = splits[0] + "-" + splits[1] + "-2";
                    }

                    facialInfo.setValueWithStringKeyToDictionary(splits[0], _elementId);
                }
            }

            // analyze the equip's element id
            foreach(int type in equipInfo.Keys)
            {
                String equipId = equipInfo[type];
                IEquip equipSpec = FennoDexApplication.getSpecItem<IEquip>(equipId);

                foreach(String elementId in equipSpec.ElementId)
                {
                    if (!elementId.Equals(String.Empty) && !elementId.Equals("null"))
                    {
                        String[] splits = elementId.Split('-');
                        String resId = String.Empty;
                        if (kingSpec.Id.Equals("kingdom-1"))
                        {
                            resId = splits[0] + "-" + splits[1] + "-1";
                        } else if (kingSpec.Id.Equals("kingdom-2"))
                        {
                            resId = splits[0] + "-" + splits[1] + "-2";
                        }
                        facialInfo.setValueWithStringKeyToDictionary(splits[0], resId);
                    }
                }
            }
            // Only the map's values reach the avatar, one element id for each first-part key.
            this.avatorCtrl.updateRoleAvator(new List<String>(facialInfo.Values));

            this.avatorCtrl.getComponent("A-MO-1").SetActive(false);

            this.animationObj = this.avatorCtrl.getAnimationObject();

            // The facing chosen before loading is applied to the new model.
            if (isRight)
            {
                this.avatorCtrl.turnRightImpl();
            }
            else
            {
                this.avatorCtrl.turnLeftImpl();
            }
        }
        this.Loaded = true;

        // When a head texture is wanted, the model is drawn at half size in x and y and the head
        // is marked as generated.
        if (this.needHeadTex)
        {
            if (this.avatorCtrl != null)
            {
                this.avatorCtrl.transform.localScale = new UnityEngine.Vector3(0.5f, 0.5f, 1f);
            }
            this.hasGenerated = true;
        }
    }

    protected override void onUnload() {
        // Unloading happens only for a loaded model with a spec; it clears all model references,
        // so onReload will build the model again.
        if (this.avator != null && this.kingSpec != null)
        {
            CacheManager.unloadGameObject("Global", "KINGMan", avator);
            avator = null;
            avatorCtrl = null;
            animationObj = null;
            this.Loaded = false;
        }
    }

    /// <summary>
    /// Returns null for null data. Each call shifts its root right by 150 times a shared counter
    /// and then increases the counter, so the first call adds 0 and the next adds 150, which keeps
    /// the heads apart.
    /// </summary>
    public static UnityEngine.RenderTexture generateKingHeadTexture(DKingdom roleData, bool isRight, int cameraSize)
    {
        if (roleData == null)
        {
            return null;
        }
        UnityEngine.Object obj = ResourceManager.Instance.loadFromBundle("Global", "UIKingdomRoot");
        UnityEngine.GameObject headObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
        headObj.initGameObject(UnityEngine.GameObject.Find("Cache").transform, null);
        headObj.transform.localPosition += new UnityEngine.Vector3(UIRoleController.index++ * 150, 0, 0);

        UIKingdomController headController = headObj.GetComponent<UIKingdomController>();
        headController.setData(roleData);

        if (isRight)
        {
            headController.turnRight();
        }
        else
        {
            headController.turnLeft();
        }

        return headController.generateHeadTexture(cameraSize);
    }

    /// <summary>
    /// Works like the data overload, but the head comes from a spec alone, so onReload falls back
    /// to the spec's default equipment.
    /// </summary>
    public static UnityEngine.RenderTexture generateKingHeadTexture(IKingdom roleData, bool isRight, int cameraSize)
    {
        if (roleData == null)
        {
            return null;
        }
        UnityEngine.Object obj = ResourceManager.Instance.loadFromBundle("Global", "UIKingdomRoot");
        UnityEngine.GameObject headObj = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(obj);
        headObj.initGameObject(UnityEngine.GameObject.Find("Cache").transform, null);
        headObj.transform.localPosition += new UnityEngine.Vector3(UIRoleController.index++ * 150, 0, 0);

        UIKingdomController headController = headObj.GetComponent<UIKingdomController>();
        headController.setSpec(roleData);

        if (isRight)
        {
            headController.turnRight();
        }
        else
        {
            headController.turnLeft();
        }

        return headController.generateHeadTexture(cameraSize);
    }
}
