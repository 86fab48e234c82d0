/*
 * Base for the gift shop cards. setData stores the spec and, when the spec has a DiamondId, looks
 * up the diamond shop entry to fill the price and currency unit, which subclasses format into
 * button captions.
 */
using UnityEngine;
using com.model.bean.game.spec;
using FennoDex.UI;
using FennoDex.Application;
using LitJson;
using FennoDex.Util;

public class UIGiftShopItemControllercs : UIController {

	public float productPrice {
		get;
		set;
	}

	public string productPriceUnit {
		get;
		set;
	}
	
	public int productCount { get; private set; }

	protected JsonData str;

	public IGiftShop giftShopSpec;

	public IDiamondShop diamondSpec { get; set; }

	public virtual void setData (IGiftShop giftShopSpec)
	{
	
		this.giftShopSpec = giftShopSpec;

		this.str = FennoDexApplication.Instance.Config ["string"] as JsonData;

		// The literal "null" means no paid product; price, unit and count then keep whatever
		// values they held before.
		if (giftShopSpec.DiamondId == "null") {
			return;
		}

		productCount = 1;

		this.diamondSpec = FennoDexApplication.getSpecItem<IDiamondShop> (giftShopSpec.DiamondId);

		// The spec price is in hundredths, so 499 becomes 4.99.
		productPrice = this.diamondSpec.Price / 100f;

		productPriceUnit = this.diamondSpec.CurrencySymbol;

		string unit = productPriceUnit;

		float price = productPrice;

		// The spec-derived unit and price are passed by ref, and the values getNetProductInfo
		// writes back replace them.
		bool isOk = BuyDiamondDelegate.getNetProductInfo (this.giftShopSpec.Id, productCount, ref unit, ref price);

		productPrice = price;

		productPriceUnit = unit;
	}

	// Use this for initialization
	void Start () {
	}

	void OnDestroy()
	{

	}

}
