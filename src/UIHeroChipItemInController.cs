/*
 * Shows two heroes side by side. Start takes the first hero from transData, fills its quality
 * colours, stars, level and experience bar, and spawns its avatar. OnEnable fills the second panel
 * from heroData2 whenever that has been set, and also computes the inherited experience and the
 * coin cost stored in constMoney. Because Start sets isDisable, only later enables destroy the
 * previous second avatar before spawning a new one.
 */
using UnityEngine;
using FennoDex.Util;
using com.model.thrift.game;
using FennoDex.Application;
using com.model.bean.game.spec;
using FennoDex.Action;
using FennoDex.Scene;

public class UIHeroChipItemInController : UIController
{
	public Transform avatorAnchor;
	public Transform avatorAnchor1;
	public Transform fangkuang3;
	public Transform fangkuang2;
	public GameObject avatorPrefab;
	public GameObject viewCamera;
	public UISprite pinzhi;
	public UISprite pinzhi2;
	
	public UISprite qualityBackground1;
	public UISprite qualityBackground2;
	public UISprite qualityBackground3;
	public UISprite qualityBackground4;
	public Transform starRoot;
	public UILabel uiLevel;
	public UILabel devourCost;
	public UISlider LevelUpNeedExp;
	public UILabel levelNeed;
	public UISprite heroGift1;
	public UISprite heroGift2;
	public UISprite qualityIcon1;
	public UISprite qualityIcon2;
	public Transform starRoot2;
	public UILabel uiLevel2;
	public UILabel inheritExp;
	
	public DHero heroData1 {
		get;
		set;
	}
	
	public DHero heroData2 {
		get;
		set;
	}
	/// <summary>
	/// Coin cost computed in OnEnable from heroData2. It stays 0 until a second hero has been
	/// shown.
	/// </summary>
	public int constMoney {
		get;
		set;
	}
	/// <summary>
	/// False until Start runs. After that, OnEnable destroys the previous second avatar before
	/// creating a new one.
	/// </summary>
	private bool isDisable;
	
	private GameObject avatorRole2;
	
	private GameObject avatorRole1;
	/// <summary>
	/// Requires transData to be a DHero. heroData1 is taken from it, and the spec, experience and
	/// gift lookups are keyed by its RefId, its Level and hero.Gift.
	/// </summary>
	private void Start() {
		initBackground();
		isDisable=true;

		heroData1=transData as DHero;
		IHero hero=FennoDexApplication.getSpecItem<IHero>(heroData1.RefId);
		IHeroExp heroExp=FennoDexApplication.getSpecItem<IHeroExp>(heroData1.Level.ToString());
		IDungeon heroGift=FennoDexApplication.getSpecItem<IDungeon>(hero.Gift);
		
		heroGift1.spriteName="ui-icon-buff-"+hero.ElementMain.ToString();
			
		int quality=hero.Quality;
		// Quality 1 uses (0,255,0), quality 2 uses (0,100,255) and any other value uses
		// (180,0,255). The frame is opaque, while the two backgrounds use alpha 164 and 69 out of
		// 255. Channels are divided by 255 because Unity Color takes values from 0 to 1.
		if(quality==1)
		{
			
			pinzhi.color=new Color(0f/255f,255f/255f,0/255f,255f/255f);
			qualityBackground1.color=new Color(0f/255f,255f/255f,0/255f,164f/255f);
			qualityBackground2.color=new Color(0f/255f,255f/255f,0/255f,69f/255f);
		
		}
		else if(quality==2)
		{
		
			pinzhi.color=new Color(0f/255f,100f/255f,255f/255f,255f/255f);
			qualityBackground1.color=new Color(0f/255f,100f/255f,255f/255f,164f/255f);
			qualityBackground2.color=new Color(0f/255f,100f/255f,255f/255f,69f/255f);
		}
		else
		{
		
			pinzhi.color=new Color(180f/255f,0f/255f,255f/255f,255f/255f);
			qualityBackground1.color=new Color(180f/255f,0f/255f,255f/255f,164f/255f);
			qualityBackground2.color=new Color(180f/255f,0f/255f,255f/255f,69f/255f);
		}
		qualityIcon1.spriteName="pinzhi"+quality.ToString();
		int star=hero.Star;
		for(int i=1;i<=5;i++)
		{
			if(i<=star)
			{
				starRoot.FindChild(i.ToString()).gameObject.SetActive(true);
			}
			else
			{
				starRoot.FindChild(i.ToString()).gameObject.SetActive(false);
			}
		}
		
		
		uiLevel.text=heroData1.Level.ToString();
		int currentLevelExp=(int)heroData1.CurExp;
		// The bar fills as 1 − |CurExp − Exp2| / Exp1, and levelNeed shows Exp2 − CurExp. For
		// example, CurExp 30, Exp2 100 and Exp1 100 give a bar value of 0.3 and the text '70'.
		LevelUpNeedExp.value=1-Mathf.Abs((float)heroData1.CurExp-heroExp.Exp2)/(float)heroExp.Exp1;
		
		
		long levelnds=heroExp.Exp2-currentLevelExp;
		levelNeed.text=levelnds.ToString();
		
		
		if(heroData1!=null)
		{
			
			
			hero=FennoDexApplication.getSpecItem<IHero>(heroData1.RefId);
			heroExp=FennoDexApplication.getSpecItem<IHeroExp>(heroData1.Level.ToString());
			
			
			
			//create avatar to view image
			avatorRole1 = GameObject.Instantiate(avatorPrefab) as GameObject;
			
			// The new avatar is passed to LuaUtil.initGameObject with avatorAnchor, linked to
			// viewCamera, given heroData1, set to the 'idle' base animation and turned right.
			LuaUtil.initGameObject(avatorRole1, avatorAnchor);
			UIHeroController heroCtrl1 = avatorRole1.GetComponent<UIHeroController>();
			heroCtrl1.refCameraTrans = viewCamera.transform;
			heroCtrl1.setData(heroData1);
			heroCtrl1.setBaseAnimation("idle", 1);
			
			
			heroCtrl1.turnRight();
			
		}	
		
	}
	
	/// <summary>
	/// On first activation OnEnable runs before Start, so heroData2 must already be set at that
	/// point for the second panel to fill. With heroData2 null, nothing changes.
	/// </summary>
	private void OnEnable()
	{
		
		
		if(heroData2!=null)
		{
			fangkuang2.gameObject.SetActive(true);
			fangkuang3.gameObject.SetActive(false);
			if( isDisable ==true)
			{
				GameObject.DestroyImmediate(avatorRole2);
			}
			
				
				IHero hero=FennoDexApplication.getSpecItem<IHero>(heroData2.RefId);
		
				// Inherited experience is (QualityValue + StarValue) × (1 + 0.1 × QhLevel) +
				// CurExp × 0.6. For example, 100 + 50 at QhLevel 2 with CurExp 100 gives 150 × 1.2
				// + 60 = 240.
				double cost =(hero.QualityValue+hero.StarValue)*(1+0.1f*heroData2.QhLevel)+heroData2.CurExp*0.6f;
				IDungeon heroGift=FennoDexApplication.getSpecItem<IDungeon>(hero.Gift);
				heroGift2.spriteName="ui-icon-buff-"+hero.ElementMain.ToString();
				
				
				//create avatar to view image
				avatorRole2 = GameObject.Instantiate(avatorPrefab) as GameObject;
				
				LuaUtil.initGameObject(avatorRole2, avatorAnchor1);
				UIHeroController heroCtrl = avatorRole2.GetComponent<UIHeroController>();
				heroCtrl.refCameraTrans = viewCamera.transform;
				heroCtrl.setData(heroData2);
				heroCtrl.setBaseAnimation("idle", 1);

				
				heroCtrl.turnRight();
				
				// Uses the same expression as cost, multiplied by 6.5 and truncated to int. The
				// example above gives 1560.
				constMoney =(int)(((hero.QualityValue+hero.StarValue)*(1+0.1f*heroData2.QhLevel)+heroData2.CurExp*0.6f)*6.5f);
				devourCost.text=constMoney.ToString();
			
			int quality=hero.Quality;
			int star=hero.Star;
			for(int i=1;i<=5;i++)
			{
				if(i<=star)
				{
					starRoot2.FindChild(i.ToString()).gameObject.SetActive(true);
				}
				else
				{
					starRoot2.FindChild(i.ToString()).gameObject.SetActive(false);
				}
			}
			
			if(quality==1)
			{
				
				pinzhi2.color=new Color(0f/255f,255f/255f,0/255f,255f/255f);
				qualityBackground3.color=new Color(0f/255f,255f/255f,0/255f,164f/255f);
				qualityBackground4.color=new Color(0f/255f,255f/255f,0/255f,69f/255f);
			
			}
			else if(quality==2)
			{
			
				pinzhi2.color=new Color(0f/255f,100f/255f,255f/255f,255f/255f);
				qualityBackground3.color=new Color(0f/255f,100f/255f,255f/255f,164f/255f);
				qualityBackground4.color=new Color(0f/255f,100f/255f,255f/255f,69f/255f);
			}
			else
			{
			
				pinzhi2.color=new Color(180f/255f,0f/255f,255f/255f,255f/255f);
				qualityBackground3.color=new Color(180f/255f,0f/255f,255f/255f,164f/255f);
				qualityBackground4.color=new Color(180f/255f,0f/255f,255f/255f,69f/255f);
			}
			qualityIcon2.spriteName="pinzhi"+quality.ToString();
			
			
			uiLevel2.text=heroData2.Level.ToString();
			// Shown rounded down, so 240.7 displays as '240'.
			inheritExp.text=(Mathf.Floor((float)cost)).ToString();
				
		}
		
		
	}
}
