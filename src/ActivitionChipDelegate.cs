/*
 * Spends a hero's upgrade material on a click: in chip mode it checks the hero's own chips and
 * sends a chip star-up request, otherwise it checks a required prop and sends a stone star-up
 * request. Availability is checked against the lists cached in the application variables before
 * posting, and an exhausted entry is dropped from its cache right away. The response handler
 * writes the returned chips, hero and props back into those caches. It then plays an effect chosen
 * by the clicked slot and closes the popup. The controller field is set in onClick and read again
 * in the response handler, so the handler depends on a prior click.
 */
using System;
using System.Collections.Generic;
using FennoDex.Delegate;
using UnityEngine;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.UI;
using FennoDex.Util;
using com.message.thrift.city;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Event;
using FennoDex.Action;
using FennoDex.Application;

public class ActivitionChipDelegate : UIDelegate
{
	public new GameObject uiRoot;
	UIActivitionChipController ctrl;

	public ActivitionChipDelegate ()
	{
	}

	public new void onClick(GameObject obj)
	{
		// Stored in the field because handleHttpMessage reads the same controller when the
		// response arrives.
		ctrl = uiRoot.GetComponent<UIActivitionChipController>();

		DHero heroData = ctrl.heroData;
		DCity city = FennoDexApplication.Instance.Variables["DCity"] as DCity;

		// The root controller's isChip flag selects the material: the hero's own chips, or the
		// prop named in the star-up spec.
		if (ctrl.rootCtrl.isChip)
		{
			bool isHas = false;
			List<DChip> chipList = FennoDexApplication.Instance.Variables["HeroChipList"] as List<DChip>;

			for (int i = 0; i < chipList.Count; i++)
			{
				if (chipList[i].RefId.Equals(heroData.RefId))
				{
					isHas = true;

					// The cost is a quarter of the spec's chip count, using integer division. With
					// spec ChipNum 20 the cost is 5, so holding 5 chips passes this check and the
					// next one removes the entry.
					if (chipList[i].ChipNum - ctrl.rootCtrl.starUpSpec.ChipNum / 4 >= 0)
					{
						if (chipList[i].ChipNum - ctrl.rootCtrl.starUpSpec.ChipNum / 4 == 0)
						{
							K0Util.instance.removePlayerData("HeroChipList", chipList[i]);
						}

						HttpRequest req = HttpRequest.createInstance(typeof(MHeroOperation));
						req.HandleMessage = handleHttpMessage;
						MHeroOperation message = req.RequestData as MHeroOperation;
						message.OpType = MHeroOperationConstants.HERO_STAR_UP_CHIP;
						message.HeroId = heroData.Id_I;
						message.BagId = city.BagId;

						HttpTransport.Instance.post(req);
						UIManager.waiting.show();
					}
					else
					{
						// Not enough chips: the popup closes and nothing is sent.
						UIManager.Instance.popUI(1,false);
					}

					break;
				}
			}

			// A hero with no entry in the chip list still gets a request, so the server decides
			// that case.
			if (!isHas)
			{
				HttpRequest req = HttpRequest.createInstance(typeof(MHeroOperation));
				req.HandleMessage = handleHttpMessage;
				MHeroOperation message = req.RequestData as MHeroOperation;
				message.OpType = MHeroOperationConstants.HERO_STAR_UP_CHIP;
				message.HeroId = heroData.Id_I;
				message.BagId = city.BagId;

				HttpTransport.Instance.post(req);
				UIManager.waiting.show();
			}
		}
		else
		{
			bool isHas = false;
			List<DProp> propList = FennoDexApplication.Instance.Variables["PropList"] as List<DProp>;

			for (int i = 0; i < propList.Count; i++)
			{
				// StarUpProp holds the prop ref id at index 0 and the required count, as a
				// parseable integer string, at index 1.
				if (propList[i].RefId.Equals(ctrl.rootCtrl.starUpSpec.StarUpProp[0]))
				{
					isHas = true;

					if (propList[i].PropNum - int.Parse(ctrl.rootCtrl.starUpSpec.StarUpProp[1]) >= 0)
					{
						if (propList[i].PropNum - int.Parse(ctrl.rootCtrl.starUpSpec.StarUpProp[1]) == 0)
						{
							K0Util.instance.removePlayerData("PropList", propList[i]);
						}

						HttpRequest req = HttpRequest.createInstance(typeof(MHeroOperation));
						req.HandleMessage = handleHttpMessage;
						MHeroOperation message = req.RequestData as MHeroOperation;
						message.OpType = MHeroOperationConstants.HERO_STAR_UP_STONE;
						message.HeroId = heroData.Id_I;
						message.BagId = city.BagId;

						HttpTransport.Instance.post(req);
						UIManager.waiting.show();
					}
					else
					{
						UIManager.Instance.popUI(1,false);
					}

					break;
				}
			}

			// As in chip mode, a missing prop entry still sends the request.
			if (!isHas)
			{
				HttpRequest req = HttpRequest.createInstance(typeof(MHeroOperation));
				req.HandleMessage = handleHttpMessage;
				MHeroOperation message = req.RequestData as MHeroOperation;
				message.OpType = MHeroOperationConstants.HERO_STAR_UP_STONE;
				message.HeroId = heroData.Id_I;
				message.BagId = city.BagId;

				HttpTransport.Instance.post(req);
				UIManager.waiting.show();
			}
		}
	}

	/// <summary>
	/// Each list in the response is merged into its cache only when present, and the server message
	/// extension is processed before the waiting indicator is hidden.
	/// </summary>
	void handleHttpMessage(IRequest req)
	{
		MHeroOperation message = MessageUtil.getResponseData(req) as MHeroOperation;

		if (message.ResChipList != null)
		{
			K0Util.instance.updatePlayerDataList("HeroChipList", message.ResChipList);
		}
		if (message.ResHero != null)
		{
			K0Util.instance.updatePlayerData("HeroList", message.ResHero);
		}
		if (message.ResPropList != null)
		{
			K0Util.instance.updatePlayerDataList("PropList", message.ResPropList);
		}

		K0Util.instance.checkMessageExtension(message);

		UIManager.waiting.hide();

		// The root controller takes the returned hero as its current hero data.
		ctrl.rootCtrl.heroData = message.ResHero;

		// The clicked slot's parent name picks the effect: "1di" to "4di" play type 0 at index 0
		// to 3, "5di" plays type 1 at index 4, and any other name plays nothing.
		if (ctrl.clickObjectParent.name.Equals("1di"))
		{
			ctrl.rootCtrl.playEffect(0, 0);
		}
		else if (ctrl.clickObjectParent.name.Equals("2di"))
		{
			ctrl.rootCtrl.playEffect(0, 1);
		}
		else if (ctrl.clickObjectParent.name.Equals("3di"))
		{
			ctrl.rootCtrl.playEffect(0, 2);
		}
		else if (ctrl.clickObjectParent.name.Equals("4di"))
		{
			ctrl.rootCtrl.playEffect(0, 3);
		}
		else if (ctrl.clickObjectParent.name.Equals("5di"))
		{
			ctrl.rootCtrl.playEffect(1, 4);
		}

		// The popup closes whether or not an effect played.
		UIManager.Instance.popUI(1, false);
	}
}
