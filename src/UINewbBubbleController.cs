using UnityEngine;
using FennoDex.Application;
using FennoDex.Resource;
using FennoDex.UI;
using FennoDex.Util;
using com.model.bean.game.spec;

/// <summary>
/// The tutorial's dialogue bubble (UIxinshouyindao under the mask root), filled by
/// NewbStepDialogue: the talk text, the speaker's name and the speaker on the left or right side.
/// A monster speaker ("m-" id) stands in the bubble as its model: prefabObj is the monster view
/// (UIMonsterRoot) whose model child, named after monsterSpec.Type, appears once the view has
/// loaded it. A hero speaker ("hero-" id) stands as a hero view (UIRoleRoot); any other id is the
/// name of a head sprite.
/// </summary>
public class UINewbBubbleController : UIController
{
	public UILabel content;

	public GameObject side_l;
	public UILabel headName_l;
	public UISprite headSprite_l;
	public Transform roleAnchor_l;

	public GameObject side_r;
	public UILabel headName_r;
	public UISprite headSprite_r;
	public Transform roleAnchor_r;

	/// <summary>
	/// The speaking monster's table row; null when the speaker is not a monster.
	/// </summary>
	public IMonster monsterSpec { get; private set; }

	/// <summary>
	/// The speaker's view placed in the bubble (monster or hero); null for a sprite speaker.
	/// </summary>
	public GameObject prefabObj { get; private set; }

	/// <summary>
	/// Shows one line: talkId and headName are string keys, roleId the speaker, isLeft 1 puts the
	/// speaker on the left (facing right) and anything else on the right. transDel 1 means the
	/// bubble was kept from the previous dialogue step, whose speaker is taken away first.
	/// </summary>
	public void init(string talkId, string roleId, string headName, int isLeft, int transDel)
	{
		if (transDel == 1 && prefabObj != null)
		{
			DestroyImmediate(prefabObj);
		}
		prefabObj = null;
		monsterSpec = null;

		bool left = isLeft == 1;
		side_l.SetActive(left);
		side_r.SetActive(!left);
		UILabel nameLabel = left ? headName_l : headName_r;
		UISprite headSprite = left ? headSprite_l : headSprite_r;
		Transform roleAnchor = left ? roleAnchor_l : roleAnchor_r;

		nameLabel.text = JsonUtil.getString(headName);
		content.text = JsonUtil.getString(talkId);

		if (roleId.StartsWith("m-"))
		{
			headSprite.gameObject.SetActive(false);
			monsterSpec = FennoDexApplication.getSpecItem<IMonster>(roleId);
			UIMonsterController monster = placeRole("UIMonsterRoot", roleAnchor).GetComponent<UIMonsterController>();
			monster.setData(monsterSpec);
			faceSpeaker(monster, left);
		}
		else if (roleId.StartsWith("hero-"))
		{
			headSprite.gameObject.SetActive(false);
			UIHeroController hero = placeRole("UIRoleRoot", roleAnchor).GetComponent<UIHeroController>();
			hero.setSpec(FennoDexApplication.getSpecItem<IHero>(roleId));
			faceSpeaker(hero, left);
		}
		else
		{
			headSprite.gameObject.SetActive(true);
			headSprite.spriteName = roleId;
		}
	}

	/// <summary>
	/// Puts a role view from the Global bundle on the anchor as prefabObj; the UI camera is the
	/// one that sees it, so the view loads its model.
	/// </summary>
	private GameObject placeRole(string prefabName, Transform roleAnchor)
	{
		Object prefab = ResourceManager.Instance.loadFromBundle("Global", prefabName);
		prefabObj = Object.Instantiate(prefab) as GameObject;
		LuaUtil.initGameObject(prefabObj, roleAnchor, prefabName);
		Camera uiCamera = UIManager.Instance.MainUICamera;
		if (uiCamera != null)
		{
			prefabObj.GetComponent<UIRoleController>().refCameraTrans = uiCamera.transform;
		}
		return prefabObj;
	}

	/// <summary>
	/// A speaker on the left faces right, towards the text; on the right it faces left.
	/// </summary>
	private static void faceSpeaker(UIRoleController role, bool left)
	{
		if (left)
		{
			role.turnRight();
		}
		else
		{
			role.turnLeft();
		}
	}
}
