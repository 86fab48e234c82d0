/*
 * Runs a scrolling notice banner. StartNotice posts an MNotice request. handleMessage merges the
 * returned notices into a queue in time order, skipping ids already queued. After each response a
 * timed action posts the next request, so polling continues until stopNotice resets it. show
 * displays the head of the queue with the tween, and onFinish drops that notice and then either
 * plays the next one or hides the banner. Awake publishes the single instance through the static
 * instance property.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using LitJson;
using FennoDex.Action;
using com.model.thrift.game;
using com.message.thrift.city;
using com.model.bean.game.spec;
using FennoDex.Application;
using FennoDex.Network.Http;
using FennoDex.Network.Http.Request;
using FennoDex.Util;

public class UINoticeController : MonoBehaviour {

	/// <summary>
	/// DNotice.Type is cast to this enum. getNoticeContent returns an empty string for any other
	/// type.
	/// </summary>
	public enum NoticeType
	{
		NT_GM_NOTICE                  = 0,// GM公告
		NT_HERO_QUALITY               = 100,// 英雄品质
	}
	public GameObject noticeObj;

	public UILabel noticeText;
	public TweenPosition tween;
	
	private bool isShowing=false;
	
	/// <summary>
	/// Pending notices in display order. While isShowing is true, the first node is the one on
	/// screen.
	/// </summary>
	private LinkedList<DNotice> noticeList =new LinkedList<DNotice>();
	
	private JsonData str;
	
	private ActionProcessor processor;
	
	private Transform actionAnchor;
	
	private AbstractAction getNoticeAction;
	
	private static UINoticeController _instance;
	
	void Awake()
	{
		_instance=this;
	}
	// Use this for initialization
	void Start () {
		noticeObj.SetActive(false);
		processor = FennoDex.Application.FennoDexApplication.Instance.gameObject.GetComponent<ActionProcessor> ();
		actionAnchor = FennoDex.Application.FennoDexApplication.Instance.transform.FindChild ("Actions");
	}
	
	public static UINoticeController instance
	{
		get{return _instance;}
	}
	
	/// <summary>
	/// Before the first response arrives, getNoticeAction is null and this does nothing, banner
	/// included.
	/// </summary>
	public void stopNotice()
	{
		if(getNoticeAction!=null)
		{
			getNoticeAction.reset();
			hide();
		}
	}
	
	public void StartNotice () {
		
		if(getNoticeAction!=null)
		{
			getNoticeAction.reset();
			hide();
		}
		
		HttpRequest  request=HttpRequest.createInstance(typeof(MNotice));
		request.HandleMessage=new RequestCallback(handleMessage);
		HttpTransport.Instance.post(request);	
		
	}
	
	private void handleMessage(IRequest req)
	{
		object obj=MessageUtil.getResponseData(req);
		MNotice notice=obj as MNotice;
		if(notice.ResNoticeList!=null)
		{
			// Sorting by ascending TimeStamp before appending keeps each batch in chronological
			// order. Notices whose Id_I is already queued are skipped.
			notice.ResNoticeList.Sort(delegate(DNotice left, DNotice right) {
				return left.TimeStamp.CompareTo(right.TimeStamp);
			});
			foreach(DNotice temp in notice.ResNoticeList)
			{
				if(!containNotice(temp))
				{
					noticeList.AddLast(temp);
				}
			}
		}

		
		// Display starts only when the banner is idle. While a notice is showing, new ones wait
		// for onFinish.
		if(noticeList.Count!=0 && !isShowing)
		{
			show();
		}
		//every 5 seconds  send a notice request to the web server
		getNoticeAction=LuaUtil.timingCallBack(processor,actionAnchor,5f,"Game.getNoticeList",delegate() {
			HttpRequest  request=HttpRequest.createInstance(typeof(MNotice));
			request.HandleMessage=new RequestCallback(handleMessage);
			HttpTransport.Instance.post(request);	
		});
	}
	
	/// <summary>
	/// Contain the notice or not
	/// </summary>
	/// <returns>
	/// The notice.
	/// </returns>
	/// <param name='notice'>
	/// Notice.
	/// </param>
	private bool containNotice(DNotice notice)
	{
		foreach(DNotice temp in noticeList)
		{
			if(temp.Id_I.Equals(notice.Id_I))
			{
				return true;
			}
		}
		return false;
	}
	
	private void show()
	{
		
		noticeObj.SetActive(true);
		noticeText.text=getNoticeContent(noticeList.First.Value);
		tween.PlayForward();
		isShowing=true;
		
	}
	
	private void hide()
	{
		
		tween.ResetToBeginning();
		noticeObj.SetActive(false);
		isShowing=false;

	}
	
	/// <summary>
	/// Expects at least one queued notice. It removes the notice just shown, then either hides the
	/// banner when the queue is empty or restarts the tween from the beginning with the next
	/// notice's text.
	/// </summary>
	public void onFinish()
	{
		noticeList.RemoveFirst();
		if(noticeList.Count==0)
		{
			hide();
		}
		else
		{
			tween.ResetToBeginning();
			noticeText.text=getNoticeContent(noticeList.First.Value);
			tween.PlayForward();

		}
	}
	
	private string getNoticeContent(DNotice notice)
	{
		if(str==null)
		{
			str = FennoDexApplication.Instance.Config["string"] as JsonData;
		}
		string content=string.Empty;
		string[] tempArray=null;
		switch((NoticeType)notice.Type)
		{
		case NoticeType.NT_GM_NOTICE:
			content=notice.Content;
			break;
		case NoticeType.NT_HERO_QUALITY:

			// For hero-quality notices, Content holds the hero's spec id. That id is used both for
			// the spec lookup and for the localized name key.
			IHero hero = FennoDexApplication.getSpecItem<IHero> (notice.Content);
			string heroName=JsonUtil.getString("ui.hero.name."+notice.Content);
			
			string key="ui.notice.hero_quality."+notice.Type.ToString();
			// The colour defaults to the quality-1 colour and is replaced for qualities 2, 3 and
			// 4.
			string color=LuaUtil.colorToString(K0Util.HERO_QUALITY_1_COLOR);//白色
			
			if (hero.Quality == 2)
			{
				color = LuaUtil.colorToString(K0Util.HERO_QUALITY_2_COLOR); // 绿色
			}
			else if (hero.Quality == 3)
			{
				color = LuaUtil.colorToString(K0Util.HERO_QUALITY_3_COLOR);//蓝色
			}
			else if (hero.Quality == 4)
			{
				color = LuaUtil.colorToString(K0Util.HERO_QUALITY_4_COLOR);//紫色
			}
			
			
			// The template under 'ui.notice.hero_quality.100' is filled with the nickname, the
			// colour string and the hero name, in that order.
			content=JsonUtil.getString(key,new object[]{notice.PlayerNickName,color,heroName});
			break;
		}
		
		
		return content;	
	}
}
