/*
 * Shows one piece of king equipment in a detail panel: its icon, upgrade level, three battle
 * values, slot name and, for suit pieces, which suit parts the king already wears. Start picks the
 * item to show from the game object's name and then calls Detail once. The
 * "UIKingEquipReplaceItem3" variant also compares two items and marks each battle value as a rise
 * or a fall. The "UIKingEquipReplaceItem2" variant also fills a grid with matching backpack items.
 * Spec data come from FennoDexApplication.getSpecItem and all text comes from JsonUtil string
 * keys.
 */
using System;
using System.Collections.Generic;

using FennoDex.Cache;
using FennoDex.Resource;
using FennoDex.Util;
using FennoDex.UI;
using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game.spec;

public class UIKingEquipReplaceItemController : UIController
{
    public UnityEngine.GameObject equipIcon;
    public UILabel strengthenLv;
    public UILabel equipNameLabel;
    public UILabel equipBuWeiLabel;
    public UILabel liliang;
    public UILabel fangyu;
    public UILabel shengming;
    public UILabel[] suitHave;
    public UILabel[] suitNoHave;
    public UILabel[] attributeChangeUp;
    public UILabel[] attributeChangeDown;
    public UILabel[] plus;
    public UILabel[] minus;
    public UnityEngine.Transform kingBackpackGrid;
    public UnityEngine.GameObject equipIconPrefab;
	public UnityEngine.Transform suitHaveOrNoHave;
	public UnityEngine.Transform suitAttribute;
	public UnityEngine.Transform chufaSkill;
	
	/// <summary>
	/// Item shown in this panel; in the comparison variant it is the left-hand item of the pair.
	/// </summary>
	public DEquip equipData {get; set;}
	 
	/// <summary>
	/// Second item of a comparison; only the "UIKingEquipReplaceItem3" variant sets it, and a
	/// "KingItem2" child reads it from its parent.
	/// </summary>
	public DEquip equipData2 {get; set;}
	
	 void Start()
    {
        initBackground();

        // The object name selects the source of the item: the first two names take transData as
        // the item itself, the third takes a UIKingEquipIconController carrying both items, and
        // "KingItem2" reads equipData2 from the controller on its parent, which must already hold
        // it.
        if (gameObject.name.Equals("UIKingEquipReplaceItem")||gameObject.name.Equals("UIKingEquipReplaceItem2"))
        {
           equipData = transData as DEquip;
        }
        else if (gameObject.name.Equals("UIKingEquipReplaceItem3"))
        {
            var data = transData as UIKingEquipIconController;
            equipData = data.equipData;
            equipData2 = data.equipData2;
            transform.localPosition = new UnityEngine.Vector3(225f,30f,0f);   
        }
        else if(gameObject.name.Equals("KingItem2"))
        {
            var controller = transform.parent.gameObject.GetComponent<UIKingEquipReplaceItemController>();
            equipData = controller.equipData2;
        }
        
        // For any other object name, equipData keeps whatever was assigned to it before Start.
        Detail(equipData);
    }
	
	 /// <summary>
	 /// The parameter hides the equipData property, so only the second item of a comparison is read
	 /// from a property.
	 /// </summary>
	 public void Detail(DEquip equipData)
    {
        UISprite icon = equipIcon.GetComponent<UISprite>();
        DKingdom datas = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        String reId = equipData.RefId;
        IEquip spec = FennoDexApplication.getSpecItem<IEquip>(reId);

        String suitId = spec.SuitId;

        LitJson.JsonData stringconfig = FennoDexApplication.Instance.Config["string"] as LitJson.JsonData;

        icon.spriteName = spec.Icon;
        if (strengthenLv!=null)
        {
            // Level 0 shows nothing, so only upgraded items get a tag; for example, Level 3 shows
            // "+3".
            if (equipData.Level != 0)
            {
                strengthenLv.text = "+" + equipData.Level;
            }
            else
            {
                strengthenLv.text = string.Empty;
            }
        }


        // The literal text "null" in SuitId marks an item outside any suit; in that case all three
        // suit sections are hidden.
        if (!suitId.Equals("null"))
        {
			suitHaveOrNoHave.gameObject.SetActive(true);
			suitAttribute.gameObject.SetActive(true);
			chufaSkill.gameObject.SetActive(true);
            ISuit suitSpec = FennoDexApplication.getSpecItem<ISuit>(suitId);
            String[] suitFormula = suitSpec.SuitFormula;
            List<DEquip> kingEquips = datas.EquipList;
            // For each suit part i, the king's worn equipment is scanned. A match shows the name
            // in suitHave[i] and stops the scan, while each miss shows it in suitNoHave[i], so the
            // last state set wins. If the king wears nothing, neither label for that part is
            // touched. suitHave and suitNoHave need at least as many entries as the formula.
            for (int i = 0; i < suitFormula.Length; i++)
            {
                for (int j = 0; j < kingEquips.Count; j++)
                {
                    if (suitFormula[i].Equals(kingEquips[j].RefId))
                    {
                        suitHave[i].gameObject.SetActive(true);
                        suitNoHave[i].gameObject.SetActive(false);
                        suitHave[i].text = FennoDex.Util.JsonUtil.getString("ui.equip.name." + suitFormula[i]);
                        break;
                    }
                    else
                    {
                        suitHave[i].gameObject.SetActive(false);
                        suitNoHave[i].gameObject.SetActive(true);
                        suitNoHave[i].text = FennoDex.Util.JsonUtil.getString("ui.equip.name." + suitFormula[i]);
                    }
                }
            }
        }
        else
        {
			suitHaveOrNoHave.gameObject.SetActive(false);
			suitAttribute.gameObject.SetActive(false);
			chufaSkill.gameObject.SetActive(false);
        }
        if (gameObject.name.Equals("UIKingEquipReplaceItem3"))
        {
            // Each difference is right minus left, showing what changes if equipData2 replaces
            // equipData. Example: right 120 and left 100 give a rise shown as "20" with plus;
            // right 80 and left 100 give "-20" with minus, since the falling label keeps the sign.
            // A difference of zero counts as a rise.
            int[] leftEquipProperty = Reinforcement.Instance.getBattleProperty(equipData);
            int[] rightEquipProperty = Reinforcement.Instance.getBattleProperty(equipData2);
            for (int i = 0; i < 3; i++)
            {
                if (rightEquipProperty[i] - leftEquipProperty[i] >= 0)
                {
                    attributeChangeDown[i].gameObject.SetActive(false);
                    attributeChangeUp[i].gameObject.SetActive(true);
                    plus[i].gameObject.SetActive(true);
                    minus[i].gameObject.SetActive(false);
                    attributeChangeUp[i].text = UnityEngine.Mathf.Abs((rightEquipProperty[i] - leftEquipProperty[i])) + "";
                }
                else
                {
                    attributeChangeDown[i].gameObject.SetActive(true);
                    attributeChangeUp[i].gameObject.SetActive(false);
                    plus[i].gameObject.SetActive(false);
                    minus[i].gameObject.SetActive(true);
                    attributeChangeDown[i].text = (rightEquipProperty[i] - leftEquipProperty[i]) + "";
                }
            }
        }
        // Indexes 0, 1 and 2 of the battle values go to liliang, fangyu and shengming, in that
        // order.
        int[] equipProperty = Reinforcement.Instance.getBattleProperty(equipData);
        liliang.text = equipProperty[0] + "";
        fangyu.text = equipProperty[1] + "";
        shengming.text = equipProperty[2] + "";
        equipNameLabel.text = FennoDex.Util.JsonUtil.getString("ui.equip.name." + spec.Id);
        int suitType = spec.Type;
        // Types 1 to 5 each have their own slot key; every other value, including 0, falls through
        // to the "et_lower" key.
        if (suitType == 1)
        {
            equipBuWeiLabel.text = FennoDex.Util.JsonUtil.getString("ui.common.buwei.odd");
        }
        else if (suitType == 2)
        {
            equipBuWeiLabel.text = FennoDex.Util.JsonUtil.getString("ui.common.buwei.shield");
        }
        else if (suitType == 3)
        {
            equipBuWeiLabel.text = FennoDex.Util.JsonUtil.getString("ui.common.buwei.both");
        }
        else if (suitType == 4)
        {
            equipBuWeiLabel.text = FennoDex.Util.JsonUtil.getString("ui.common.buwei.head");
        }
        else if (suitType == 5)
        {
            equipBuWeiLabel.text = FennoDex.Util.JsonUtil.getString("ui.common.buwei.upper");
        }
        else
        {
            equipBuWeiLabel.text = FennoDex.Util.JsonUtil.getString("ui.common.buwei.et_lower");
        }

        if (gameObject.name.Equals("UIKingEquipReplaceItem2"))
        {
            // Shifts the parent panel 155 units to the left to make room for the backpack grid.
            gameObject.transform.parent.localPosition = new UnityEngine.Vector3(-155f, 0f, 0f);

			List<DEquip> backpackList = FennoDexApplication.Instance.Variables["EquipList"] as List<DEquip>;
			for (int i = 0; i < backpackList.Count; i++) {
				IEquip iequip = FennoDexApplication.getSpecItem<IEquip>(backpackList[i].RefId);
				// Only backpack items in the same slot Type as the shown item and with EquipType 2
				// get an icon.
				if (iequip.Type==spec.Type&&iequip.EquipType==2) {
					UnityEngine.GameObject uiIcon = (UnityEngine.GameObject)UnityEngine.Object.Instantiate(equipIconPrefab);
                    uiIcon.initGameObject(kingBackpackGrid, "kingIcon");
	                UIKingEquipIconController kingEquipIconController =  uiIcon.GetComponent<UIKingEquipIconController>();
	                
	                
	                    
	                String reIds = backpackList[i].RefId;
	                IEquip equipSpec = FennoDexApplication.getSpecItem<IEquip>(reIds);
					kingEquipIconController.setInfo(backpackList[i],equipSpec);
				
				}
			}
			

			// Reposition lays out the icons that were just added to the grid.
			UIGrid kingBackpackGridGrid = kingBackpackGrid.GetComponent<UIGrid>();
			kingBackpackGridGrid.Reposition();
		}
    }
}
