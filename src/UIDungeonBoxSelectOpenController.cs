/*
 * Drives the open-box panel for one dungeon box. init receives the DungeonBoxController and reads
 * its box type and the diamond cost from the dungeon's box pool. playEffec later runs the opening
 * animation and the particle effect.
 */
using UnityEngine;
using LitJson;
using com.model.bean.game.spec;
using FennoDex.Application;

public class UIDungeonBoxSelectOpenController :UIController {

	public GameObject boxItem;
	public GameObject free;
	public tk2dSprite boxSprite;
	public ParticleSystem effect;
	public UILabel needDiamond;
	private int boxType;
	private Animator animator;
	public DungeonBoxController dungeonBoxCtrl
	{get;set;}
	public IDungeonBoxPool dungeonBoxInfo
	{get;set;}
	public override void init (object param)
	{
		dungeonBoxCtrl=(DungeonBoxController)param;
		
			// The last character of the box controller's name is parsed as a 1-based index into
			// BoxType, e.g. a name ending in '2' reads BoxType[1].
			boxType=dungeonBoxCtrl.rootCtrl.data.BoxType[int.Parse(dungeonBoxCtrl.name.Substring(dungeonBoxCtrl.name.Length-1))-1];
			boxSprite.SetSprite("jingbixiang3");
		

		
		
	
		string boxId = FennoDexApplication.getSpecItem<IDungeon>(dungeonBoxCtrl.rootCtrl.data.RefId).DungeonBoxRefId;
		dungeonBoxInfo=FennoDexApplication.getSpecItem<IDungeonBoxPool>(boxId);
		// The displayed cost is element 2 of OpenBoxCum.
		needDiamond.text=dungeonBoxInfo.OpenBoxCum[2].ToString();
	}
	
	public void playEffec()
	{
		
		animator = boxItem.GetComponent<Animator>();
		animator.Play("box1Animation");
		effect.gameObject.SetActive(true);
		tk2dSpriteAnimator anim = boxItem.transform.FindChild("xiangzi").GetComponent<tk2dSpriteAnimator>();
			int type=dungeonBoxCtrl.rootCtrl.data.BoxType[int.Parse( dungeonBoxCtrl.name.Substring( dungeonBoxCtrl.name.Length - 1))-1];
			anim.Play("3");
		
		
	}
}
