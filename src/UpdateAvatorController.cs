/*
 * Swaps sprites on the avatar slots in gameObjectParam whose keys start with "A-".
 * updateRoleAvator shows one sprite per equipment component name. updateMonsterAvator takes every
 * slot's sprite from a monster sprite collection loaded from an asset bundle. GetPath maps a
 * component name to a part name by substring.
 */
using System.Collections.Generic;
using UnityEngine;
using com.model.bean.game.spec;
using FennoDex.Util;
using System;
using FennoDex.Application;
using FennoDex.Resource;
using FennoDex.Cache;
using FennoDex.Controller;

public class UpdateAvatorController : NormalController
{

    public GameObject avatorObj;

    /// <summary>
    /// Substrings are tested in the order listed and the first match wins, so a name containing
    /// both HAT and CO gives the HAT result; no match gives an empty string.
    /// </summary>
    public static string GetPath(string comp)
    {
        if (comp.Contains ("LT")) { 
            return ("kuzi"); 
        }
        if (comp.Contains ("HAT")) { 
            return ("maozi"); 
        }
        if (comp.Contains ("PF"))  { 
            return ("pifeng"); 
        }
        if (comp.Contains ("LWE")) { 
            return ("fushou"); 
        }
        if (comp.Contains ("RWE")) { 
            return ("wuqi"); 
        }
        if (comp.Contains ("RUS")) { 
            return ("xiuda1"); 
        }
        if (comp.Contains ("LUS")) { 
            return ("xiuda2"); 
        }
        if (comp.Contains ("RS"))  { 
            return ("xiuxiao1"); 
        }
        if (comp.Contains ("LS"))  { 
            return ("xiuxiao2"); 
        }
        if (comp.Contains ("EY"))  { 
            return ("yanjing"); 
        }
        if (comp.Contains ("BE"))  { 
            return ("yaodai"); 
        }
        if (comp.Contains ("CO"))  { 
            return ("yifu"); 
        }
        if (comp.Contains ("MO"))  { 
            return ("mo"); 
        }
        return string.Empty;
    }

	public void updateRoleAvator(List<string> comps)
    {
        // Every slot is hidden first, so parts not named in comps stay hidden.
        foreach (GameObjectCollectionItem item in gameObjectParam.param) {
            if (item.key.StartsWith("A-")) {
                item.obj.SetActive(false);
            }
        }
        foreach (string comp in comps) {
            // The slot key is the text before the first '-', e.g. LT-3 uses slot A-LT with sprite
            // LT-3; each comp must contain '-' or Substring throws.
            string key = comp.Substring (0, comp.IndexOf ('-'));
            string path = GetPath(comp);
            GameObject obj = gameObjectParam.getValue ("A-" + key);
            if(obj != null) {
                // A slot whose sprite name is not found stays hidden.
                if(obj.GetComponent<tk2dSprite>().SetSprite(comp) == false) {
                    obj.SetActive(false);
                } else {
                    obj.SetActive(true);
                }
                // LT parts also put the same sprite on A-RT and show it, whatever the first
                // SetSprite returned; A-RT must exist.
                if (key.Equals("LT")) {
                    key = "RT";
                    obj = gameObjectParam.getValue ("A-" + key);
                    obj.GetComponent<tk2dSprite> ().SetSprite (comp);
                    obj.SetActive (true);            
                }
            }
        }
    }

    public void updateMonsterAvator(int type, int idx) {
        foreach (GameObjectCollectionItem item in gameObjectParam.param) {
            if (item.key.StartsWith("A-")) {
                item.obj.SetActive(false);
            }
        }
        // Type 3 with idx 2 loads asset MA-3-2.prefab from bundle MA-3.
        string assetPrefabName = "MA-" + type.ToString() + "-" + idx.ToString();
        GameObject prefab = ResourceManager.Instance.loadFromBundle ("MA-"+ type.ToString(), assetPrefabName + ".prefab") as GameObject;
        tk2dSpriteCollectionData msprites = prefab.GetComponent<tk2dSpriteCollectionData>();
        
        foreach (GameObjectCollectionItem item in gameObjectParam.param) {
            if (item.key.StartsWith("A-")) {
                GameObject obj = item.obj;
                // Each slot uses the sprite named by its key without "A-"; a slot with no such
                // sprite gets sprite 1 and is hidden.
                if(msprites.GetSpriteDefinition(item.key.Substring(2)) != null){
                    obj.GetComponent<tk2dSprite>().SetSprite(msprites, item.key.Substring(2));
                    obj.SetActive(true);
                } else {
                    obj.GetComponent<tk2dSprite>().SetSprite(msprites, "1");
                    obj.SetActive(false);
                }

            }
        }
    }

    /// <summary>
    /// Takes the full slot key, including any "A-" prefix.
    /// </summary>
    public GameObject getComponent(string key)
    {
        return gameObjectParam.getValue (key);
    }

}
