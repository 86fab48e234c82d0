/*
 * A bag-specific subclass of UIHeroListController that adds only an empty public constructor.
 */
using UnityEngine;

using FennoDex.Util;
using FennoDex.Event;
using FennoDex.Resource;
using FennoDex.Application;

using com.model.thrift.game;
using com.model.bean.game.spec;

using Thrift.Protocol;

public class UIBagHeroListController : UIHeroListController
{

	public UIBagHeroListController()
    {

    }

}
