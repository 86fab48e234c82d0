/*
 * Drives one cooking stove in the food view: the cooking hero avatar, the countdown and progress
 * bar, and the before, during and after animations. setData must run first: it stores the data,
 * shows stove1 and sets inited, which OnEnable checks before it calls finishCookMethod or
 * startCookMethod for a stove in State 2. While MakeEndTime is non-zero, Update refreshes the time
 * and progress each frame and calls finishCookMethod on every frame once time has run out. A stove
 * whose GameObject is named "5" also shows a friend's name from ffriendStoveData.
 */
using UnityEngine;
using System.Collections.Generic;
using FennoDex.Application;
using FennoDex.Util;

public class UIStoveController : UIController {

    public UIFoodController foodCtrl { get; set; }
    public global::com.model.thrift.game.DHero heroData { get; set; }
    public global::com.model.thrift.game.DFoodStove foodStoveData { get; set; }
    /// <summary>
    /// Optional in setData, but read without a null check whenever this stove is named "5".
    /// </summary>
    public global::com.model.thrift.game.DFriendStove ffriendStoveData { get; set; }
    public GameObject stove1;
    public GameObject stove2;
    public Object roleRoot;
    public Transform avatorAnchor;
    private Transform viewCamera;
    private int currentChoose;
    
    private TextMesh time;
    private tk2dUIProgressBar proObj;
    public Animator animator;
    public TextMesh friendNameText;
	public GameObject friend;

    private bool inited = false;

    /// <summary>
    /// The friend marker is shown only on the stove named "5".
    /// </summary>
    private void Start()
    {
        if (this.name == "5")
        {
            friend.gameObject.SetActive(true);
        }
        else {
            friend.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Does nothing for an empty HeroRefId. If the anchor has exactly one child, a new role is
    /// created and named "hero"; otherwise the existing "hero" child is reused, so repeated calls
    /// do not stack avatars.
    /// </summary>
    public void initHero(global::com.model.thrift.game.DFoodStove foodStoveData)
    {

        if (!string.IsNullOrEmpty(foodStoveData.HeroRefId))
        {
            global::com.model.bean.game.spec.IHero specHeroData = FennoDexApplication.getSpecItem<global::com.model.bean.game.spec.IHero>(foodStoveData.HeroRefId);
            GameObject heroObj = null;
            if (avatorAnchor.childCount == 1)
            {
                heroObj = Instantiate(roleRoot) as GameObject;
                LuaUtil.initGameObject(heroObj, avatorAnchor, "hero");
            }
            else {
                heroObj = avatorAnchor.transform.FindChild("hero").gameObject;
            }
            
            UIHeroController heroCtrl = heroObj.GetComponent<UIHeroController>();
            heroCtrl.refCameraTrans = this.viewCamera;
            heroCtrl.setSpec(specHeroData);
            heroCtrl.setBaseAnimation("zuofan", 1);
        }
    }


    void Update()
    {
        if (foodStoveData != null && foodStoveData.MakeEndTime != 0)
        {
            // The label and progress bar are looked up by child path on every frame.
            time = stove1.transform.FindChild("shijian").FindChild("heidi").FindChild("shuzi").gameObject.GetComponent<TextMesh>();
            global::com.model.thrift.game.DFoodCity foodCity = FennoDexApplication.Instance.Variables["DFoodCity"] as global::com.model.thrift.game.DFoodCity;
            int num = getCurrentChooseMethod(); 

            string fromTime = LuaUtil.getTimeString(foodStoveData.MakeEndTime);
            time.text = fromTime;


                proObj = stove1.transform.FindChild("shijian").FindChild("ProgressBar").gameObject.GetComponent<tk2dUIProgressBar>();
                // Remaining time, clamped at zero so the bar never goes negative.
                long endtime = foodStoveData.MakeEndTime - FennoDexApplication.Instance.getGlobalTime();
                if (endtime <= 0)
                {
                    endtime = 0;
                }

                global::com.model.bean.game.spec.IFood Food1Config = FennoDexApplication.getSpecItem<global::com.model.bean.game.spec.IFood>(foodStoveData.FoodItemId);


                global::com.model.bean.game.spec.IHero heroConfig = FennoDexApplication.getSpecItem<global::com.model.bean.game.spec.IHero>(foodStoveData.HeroRefId);

                int Quilty = heroConfig.Quality;
                string Id1 = "quality-" + Quilty.ToString();
                // The hero's Quality picks the row, e.g. Quality 3 reads "quality-3".
                global::com.model.bean.game.spec.IFoodQulity Food1Math = FennoDexApplication.getSpecItem<global::com.model.bean.game.spec.IFoodQulity>(Id1);

                // Total cook time is the food's MakeTime times 1000, shortened by the quality
                // rate. MakeTime 60 with ReduceMakeFoodTime 0.25 gives 45000.
                long MakeTime = (long)(Food1Config.MakeTime * 1000 * (1 - Food1Math.ReduceMakeFoodTime));

                long realAllTime = foodStoveData.MakeEndTime - MakeTime;

                // realAllTime is MakeEndTime minus the total, so the divisor equals the total and
                // the bar falls from 1 to 0. With 15000 left of 45000 it reads about 0.33.
                proObj.Value = (float)(endtime) / (float)(foodStoveData.MakeEndTime - realAllTime);
                if (endtime <= 0)
                {
                    // The shared "startcook" flag is cleared before the finished state is shown.
                    if(FennoDexApplication.Instance.Variables.ContainsKey("startcook"))
                    {
                        FennoDexApplication.Instance.Variables.Remove("startcook");
                    }
                    finishCookMethod();
                }

                
        }
    }
    /// <summary>
    /// Shows the bubble, destroys the hero avatar one second later, and plays the finished
    /// animation. Stove "5" also shows the friend's name.
    /// </summary>
    public void finishCookMethod()
    {
        animator.transform.FindChild("qipao").gameObject.SetActive(true);
        if (avatorAnchor.transform.FindChild("hero"))
        {
            Destroy(avatorAnchor.transform.FindChild("hero").gameObject,1);
        }
        animator.Play("zhizuowan");

        if (this.name == "5")
        {
            friendNameText.transform.parent.gameObject.SetActive(true);
            Dictionary<string, object> dataDict = FennoDexApplication.Instance.Config["string"] as Dictionary<string, object>;
            friendNameText.text = ffriendStoveData.FriendName;
        }
    }

    /// <summary>
    /// Bubble visibility is inverted for stove "5". At the player's own home the bubble shows on
    /// ordinary stoves and hides on "5"; at a friend's home it is the other way round.
    /// </summary>
    public void beforeCookMethod()
    {
        bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        if (!isFriendHome)
        {
            animator.transform.FindChild("qipao").gameObject.SetActive(true);
            if (this.name == "5")
            {
                friendNameText.transform.parent.gameObject.SetActive(false);
                animator.transform.FindChild("qipao").gameObject.SetActive(false);
            }
        }
        else {
            animator.transform.FindChild("qipao").gameObject.SetActive(false);
            if (this.name == "5")
            {
                friendNameText.transform.parent.gameObject.SetActive(false);
                animator.transform.FindChild("qipao").gameObject.SetActive(true);
            }
        }
        animator.Play("zhizuoqian");
    }

    /// <summary>
    /// Hides the bubble, creates or reuses the avatar, plays the cooking animation, and routes
    /// animator events to handleEvent.
    /// </summary>
    public void startCookMethod()
    {
        animator.transform.FindChild("qipao").gameObject.SetActive(false);
        initHero(foodStoveData);
        playAnimation("zhizuozhong");
        animator.gameObject.GetComponent<AnimationEventListener>().callback = handleEvent;
        if (this.name == "5")
        {
            friendNameText.transform.parent.gameObject.SetActive(true);
            Dictionary<string, object> dataDict = FennoDexApplication.Instance.Config["string"] as Dictionary<string, object>;
            friendNameText.text = ffriendStoveData.FriendName;
        }
    }

    /// <summary>
    /// The "overruguo" event restarts the cooking animation and hides the bubble again.
    /// </summary>
    public void handleEvent(string eve)
    { 
        if(eve.Equals("overruguo"))
        {
            playAnimation("zhizuozhong");
            animator.transform.FindChild("qipao").gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Re-enables the animator and resets speed to 1 first, so the clip plays even if the animator
    /// was stopped or slowed.
    /// </summary>
    public void playAnimation(string name)
    {
        animator.enabled = true;
        animator.speed = 1;
        animator.Play(name);
    }


    /// <summary>
    /// viewCamera is handed to avatars created later in initHero. Setting inited lets OnEnable
    /// restore the cooking state.
    /// </summary>
    public void setData(UIFoodController rootCtrl, Transform cameraTrans, global::com.model.thrift.game.DFoodStove foodStoveObj, global::com.model.thrift.game.DFriendStove ffriendStoveObj = null)
    {
        this.foodCtrl = rootCtrl;
        this.viewCamera = cameraTrans;
        this.foodStoveData = foodStoveObj;
        this.ffriendStoveData = ffriendStoveObj;
        stove1.SetActive(true);
        stove2.SetActive(false);
        inited = true;
    }

    /// <summary>
    /// Shows the empty stove variant and leaves inited unchanged.
    /// </summary>
    public void setNotData()
    {
        stove1.SetActive(false);
        stove2.SetActive(true);
        Dictionary<string, object> dataDict = FennoDexApplication.Instance.Config["string"] as Dictionary<string, object>;
    }


    public void setCurrentChooseMethod(int n) {
        currentChoose = n;
    }
    public int getCurrentChooseMethod() {
        return currentChoose;
    }
    /// <summary>
    /// Only State 2 is handled: finished if the global time has reached MakeEndTime, cooking
    /// otherwise. Other states leave the visuals untouched.
    /// </summary>
    void OnEnable()
    {
        if (!inited)
        {
            return;
        }
        if (foodStoveData != null)
        {
            if (foodStoveData.State == 2 && FennoDexApplication.Instance.getGlobalTime() >= foodStoveData.MakeEndTime)
            {
                finishCookMethod();
            }
            else if (foodStoveData.State == 2 && FennoDexApplication.Instance.getGlobalTime() < foodStoveData.MakeEndTime)
            {
                startCookMethod();
            }
        }
    }
}
