/*
 * Fills one enemy king entry. setInfo stores the enemy and caches the string config, then info
 * shows the name, maps the diff text to a difficulty level, award and label, and draws the head
 * texture.
 */
using FennoDex.UI;
using LitJson;
using UnityEngine;

public class UIKingEnemy : UIController
{
	public UILabel kingName;

	public UILabel award;

	public UILabel diffL;

	public UITexture head;

	public GameObject effect;

	private JsonData str;

	public UIKingEnemy()
	{
	}

	/// <summary>
	/// diff must be set before setInfo, because info reads it to choose the difficulty.
	/// </summary>
	public string diff
	{
		get;
		set;
	}

	public com.model.thrift.game.DKingdom enemy
	{
		get;
		set;
	}

	public int difficulty
	{
		get;
		private set;
	}

	public void setInfo(com.model.thrift.game.DKingdom enemy)
	{
		str = FennoDex.Application.FennoDexApplication.Instance.Config["string"] as JsonData;
		this.enemy = enemy;
		info(enemy);
	}

	private void info(com.model.thrift.game.DKingdom enemy)
	{
		kingName.text = enemy.Name;
		com.model.bean.game.spec.IConstant constant = null;
		// Difficulty "1", "2" and "3" read the award from constant-24, constant-25 and constant-26
		// and set difficulty to 1, 2 or 3; OpenEnemyKingInfoDelegate later stores that value for
		// the battle.
		if (diff == "1")
		{
			constant = FennoDex.Application.FennoDexApplication.getSpecItem<com.model.bean.game.spec.IConstant>("constant-24");
			diffL.text = FennoDex.Util.JsonUtil.getString("ui.kings.level1", new object[0]);
			difficulty = 1;
		}
		else if (diff == "2")
		{
			constant = FennoDex.Application.FennoDexApplication.getSpecItem<com.model.bean.game.spec.IConstant>("constant-25");
			diffL.text = FennoDex.Util.JsonUtil.getString("ui.kings.level2", new object[0]);
			difficulty = 2;
		}
		else if (diff == "3")
		{
			constant = FennoDex.Application.FennoDexApplication.getSpecItem<com.model.bean.game.spec.IConstant>("constant-26");
			diffL.text = FennoDex.Util.JsonUtil.getString("ui.kings.level3", new object[0]);
			difficulty = 3;
		}
		award.text = constant.Value.ToString();
		generateHeadTexture();
	}

	public void generateHeadTexture()
	{
		// The head texture is generated at size 35 from the stored enemy.
		head.mainTexture = UIKingdomController.generateKingHeadTexture(enemy, true, 35);
	}
}
