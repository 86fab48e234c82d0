/*
 * A dungeon treasure box whose click response depends on the shared "isFriendHome" flag. At the
 * player's own home, a click pushes a Game.PopUI event for "UIbaoxiangxuanzhe" with this box as
 * its parameter. In a friend's home, a click plays the opening effect and arms a delay. Once
 * lifeTime passes the particle duration, Update pushes Game.FCollectRewardDungeon with this box.
 * When collectAwardIdList is set and the dungeon holding the box is visible, Update drops one
 * reward icon per second through LuaUtil.dungeonDropIcon and hides the box after the last one.
 */
using System.Collections.Generic;
using FennoDex.Controller;
using FennoDex.Event;
using UnityEngine;
using FennoDex.UI;
using FennoDex.Application;
using FennoDex.Util;

public class DungeonBoxController : MonoBehaviour, IInteractional
{
    public delegate void CALLBACK();
    public CALLBACK opencallbak;//打开宝箱回调函数

    private Animator animator;//爆炸球动画
    public tk2dSprite boxType;//宝箱类型
    public ParticleSystem effect;//爆炸特效

    public DungeonController rootCtrl { get; set; }
    public float lifeTime { get; set; }
    public float time { get; set; }
    public float timer { get; set; }
    /// <summary>
    /// Index of the next reward id in collectAwardIdList to drop.
    /// </summary>
    public int num { get; set; }
    /// <summary>
    /// Arms the delayed action; Update clears it when the action fires, so each friend-home click
    /// triggers the action once.
    /// </summary>
    public bool canPlay { get; set; }
    public List<string> collectAwardIdList { get; set; }
    void Start()
    {
        

    }

    public void onClick()
    {
        // The cast throws if "isFriendHome" is missing or does not hold a bool.
        bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        if (!isFriendHome)
        {
            GameEvent ev;
            EventManager mgr;
            ev = LuaUtil.createGameEvent("Game.PopUI");
            ev.Param.Add("uiName", "UIbaoxiangxuanzhe");
            ev.Param.Add("bundleName", "Home");
            ev.Param.Add("param", this);
            mgr = EventManager.Instance;
            mgr.pushEvent(ev, FennoDexApplication.Instance.gameObject);
        }
        else
        {
            playEffec();
            // Resetting lifeTime makes the delay count from this click rather than from when the
            // box appeared.
            lifeTime = 0;
            canPlay = true;
        }

    }
    /// <summary>
    /// Once the GameObject is deactivated, Update stops running, so no further rewards drop.
    /// </summary>
    public void destoryBox()
    {

            animator = this.gameObject.GetComponent<Animator>();
            animator.Play("box1Animation");
            effect.gameObject.SetActive(false);
            this.gameObject.SetActive(false);
    }
    /// <summary>
    /// 设置宝箱数据
    /// </summary>
    /// <param name="rootCtrl">根控制器</param>
    public void setData(DungeonController rootCtrl)
    {
        this.rootCtrl = rootCtrl;
        // The sprite is always "jingbixiang3", whatever the controller passed in.
        boxType.SetSprite("jingbixiang3");

    }
    private void action()
    {
        bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        if (isFriendHome)
        {
            GameEvent ev;
            EventManager mgr;
            ev = LuaUtil.createGameEvent("Game.FCollectRewardDungeon");
            ev.Param.Add("ctrl", this);
            mgr = EventManager.Instance;
            mgr.pushEvent(ev, this.gameObject);
        }
        else
        {
        }
    }
    /// <summary>
    /// In a friend's home the xiangzi animator plays its default clip; otherwise it plays clip "3".
    /// </summary>
    void playEffec()
    {
            animator = this.gameObject.GetComponent<Animator>();
            animator.Play("box1Animation");
            effect.gameObject.SetActive(true);

            tk2dSpriteAnimator kunkuang = transform.FindChild("xiangzi").GetComponent<tk2dSpriteAnimator>();
            bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
            if (isFriendHome)
            {
                kunkuang.Play();
            }
            else
            {
                kunkuang.Play("3");
            }
    }
    void Update()
    {
        // Unscaled time keeps the effect delay and the drop interval running even when
        // Time.timeScale is changed.
        float time = Time.unscaledDeltaTime;
        lifeTime += time;
        // Example: with a 1.5 s particle duration, the action fires on the first frame after 1.5 s
        // of unscaled time since the click.
        if (lifeTime > effect.duration && canPlay)
        {
            canPlay = false;
            action();
        }
        // rootCtrl must already be set through setData when the list is assigned, or this
        // visibility check fails on null.
        if (collectAwardIdList != null && rootCtrl.isDungeonVisible(this.transform.parent))
        {
            timer += time;
            // The num == 0 test drops the first reward at once. With three ids, ids 0, 1 and 2
            // appear about one second apart, and then the list is cleared and the box hidden.
            if (timer > 1 || num == 0)
            {
                string collectReward = collectAwardIdList[num];
                Debug.Log(collectReward);
                LuaUtil.dungeonDropIcon(rootCtrl,collectReward,transform.parent);
                if (num >= (collectAwardIdList.Count - 1))
                {
                    collectAwardIdList = null;
                    destoryBox();
                    num = 0;
                }
                else
                {
                    num++;
                    timer = 0;
                }
            }
        }
    }
}
