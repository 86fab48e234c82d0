/*
 * Sets up one reward chest on the hero collection screen. A chest's threshold is the page's total
 * hero count divided by three, times the chest index, rounded up. The sprite, collider and
 * animation depend on whether the owned count reaches that threshold and on the chest state, 0 or
 * 1. setRedIcon only lights the page toggle's badge.
 */
using UnityEngine;
using com.model.thrift.game;
using FennoDex.Application;
using FennoDex.Util;
public class UIBigBoxController : UIController
{
	public int togValue{get;set;}
	private int markNum;
	public GameObject boxCol;
	public GameObject clickEffect;
	public tk2dSprite boxSprite;
	private bool isMove;
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	public void setData(int boxIndex,int heroNum,int heroSum,int togNum,int boxState)
	{
		togValue = togNum;
		transform.FindChild("dianji2").gameObject.SetActive(false);
		// With heroSum 10, chest 1 needs ceil(3.33) = 4 heroes and chest 2 needs ceil(6.67) = 7.
		markNum = Mathf.CeilToInt((float)heroSum/3.0f*boxIndex);
		transform.FindChild("mingzi").GetComponent<TextMesh>().text = markNum.ToString();
		if(boxState == 0)
		{
			boxSprite.SetSprite("jingbixiang"+boxIndex);
		}
		else if(boxState == 1)
		{
			boxSprite.SetSprite("xiangkai"+boxIndex);
		}
		// The collider is enabled only when the threshold is reached and the state is 0. A reached
		// chest with a state other than 0 or 1 keeps its previous sprite and animation.
		if(heroNum>=markNum)
		{
			if(boxState == 0)
			{
				boxCol.SetActive(true);
				GetComponent<Animator>().Play("UIDabaojian-1-Item-2-2Animation");
			}
			else if(boxState == 1)
			{
				boxCol.SetActive(false);
				GetComponent<Animator>().Play ("UIDabaojian-1-Item-2-1Animation");
			}
		}
		else
		{
			boxCol.SetActive(false);
			GetComponent<Animator>().Play ("UIDabaojian-1-Item-2-1Animation");
		}
	}

	public void setRedIcon(int boxIndex,int heroNum,int heroSum,int togNum,int boxState)
	{
		markNum = Mathf.CeilToInt((float)heroSum/3.0f*boxIndex);
		if(heroNum>=markNum&&boxState == 0){
			// The badge is found four parents up under Toggle0 plus the page number. This method
			// only switches it on and never off.
			transform.parent.parent.parent.parent.FindChild("Toggle0"+togNum.ToString()).FindChild("Sprite").gameObject.SetActive(true);			
		}
	}

	void OnEnable ()
	{

	}
}
