/*
 * Builds and refreshes a guild management panel. init takes the guild as its parameter and reads
 * the current member, member list, rank list and apply list from the application's shared
 * Variables dictionary. It fills the info labels and instantiates one prefab copy per member,
 * technology skill, ranked guild, applicant and log entry under the matching parent transforms.
 * Most child item controllers get a reference back to this controller so they can call into it.
 * After init, OnEnable re-reads DGuild from Variables to refresh the info and log, and members
 * queued by createNewMember are drawn in Update while the member grid is active.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FennoDex.Application;
using LitJson;

using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Util;

public class UIGuildIManageController : UIController
{
    public UILabel guildName;
    public UISprite guildIcon;
    public UILabel guildLv;
    public UILabel guildDeclaration;
    public UILabel guildAnnouncement;
    public UILabel guildMaster;
    public UILabel exp;
    public UILabel technologyCurExp;
    public UILabel guardian;

    public UILabel peopleNum;
    public UILabel jobL;

    public UILabel[] dungeonL;

    public UILabel contributionValeL;
    public UILabel curExpL;
    public UILabel technologyTipL;
    public UILabel rankingL;
    public UILabel guildIconL;
    public UILabel guildLvL;
    public UILabel[] memberLvL;
    public UILabel[] guildNameL;
    public UILabel memberNameL;   
    public UILabel guardianInfoL;   
    public UILabel guildiconL;
    public UILabel guildnameL;
    public UILabel guildlvL;
    public UILabel guildmasterL;
    public UILabel guildmemberL;   
    public UILabel guildguardianL;
    public UILabel guilddeclarationL;
    public UILabel guildannouncementL;
    public UILabel[] alterL;

    public UISlider slider;
    public UIButton setButton;
    public UIButton leaveButton;
    public UIButton[] seteButton;

    /// <summary>
    /// Filled by initGuildTechnology with one controller per SkillLvList entry, in list order.
    /// </summary>
    public List<UIGuildTechnologyController> technologyList { get; set;}

    /// <summary>
    /// Set from init's parameter and replaced again by OnEnable and by every initLog call; initInfo
    /// and the state toggles read it.
    /// </summary>
    public DGuild guildData { get; set;}

    public GameObject quit;
    public GameObject transformMaster;

    /// <summary>
    /// Each of these pairs uses index 0 for display mode and index 1 for edit mode;
    /// setDeclarationState and setAnnouncementState decide which way to switch by checking whether
    /// index 0 is active.
    /// </summary>
    public GameObject[] declarationState;
    public GameObject[] announcementState;
    /// <summary>
    /// Index 0 is driven by a bit of the member's RedFlag and index 1 by the applicant count, both
    /// in judgeRedFlag.
    /// </summary>
    public GameObject[] redFlag;

    public UIInput announcementInput;
    public UIInput declarationInput;

    /// <summary>
    /// Prefabs paired with the transforms below: item1 member rows, item2 technology entries, item3
    /// ranked guilds, item4 applicants, item5 log entries.
    /// </summary>
    public UnityEngine.Object item1;
    public UnityEngine.Object item2;
    public UnityEngine.Object item3;
    public UnityEngine.Object item4;
    public UnityEngine.Object item5;
    public Transform item1Trans;
    public Transform item2Trans;
    public Transform item3Trans;
    public Transform item4Trans;
    public Transform item5Trans;

    /// <summary>
    /// Stays false until init has finished, so OnEnable skips its refresh on any enable that comes
    /// before init has set up the panel.
    /// </summary>
    private bool inited = false;

    /// <summary>
    /// Members queued by createNewMember; Update draws a row for each one and then clears the
    /// queue.
    /// </summary>
    private List<DGuildMember> newAddMemberList = new List<DGuildMember>();

    /// <summary>
    /// Expects param to be a DGuild; guildData must be assigned first because initInfo,
    /// initGuildTechnology and judgeRedFlag all read it.
    /// </summary>
    public override void init(System.Object param)
    {
        guildData = param as DGuild;

        // The guild spec with key "1" supplies the character limits for both text inputs.
        IGuild guildSpec = FennoDexApplication.getSpecItem<IGuild>("1");

        declarationInput.characterLimit = guildSpec.DeclarationLength;
        announcementInput.characterLimit = guildSpec.AnnouncementLength;

        // Colliders stay off until a state toggle switches to edit mode, so the inputs cannot be
        // clicked while they only display text.
        declarationInput.gameObject.GetComponent<BoxCollider>().enabled = false;
        announcementInput.gameObject.GetComponent<BoxCollider>().enabled = false;

        initInfo();
        judgeRedFlag(guildData);
        initMemberList();
        initGuildTechnology();
        initGuildRank();
        initGuildApply();
        initLog(guildData);

        inited = true;
    }

    /// <summary>
    /// Fills the fixed caption labels with localized text; each array loop gives every label in
    /// that array the same string.
    /// </summary>
    void Start()
    {
        JsonData stringData = FennoDexApplication.Instance.Config["string"] as JsonData;
        jobL.text = JsonUtil.getString("ui.guild.job");
        for (int i = 0; i < dungeonL.Length; i++)
        {
            dungeonL[i].text = JsonUtil.getString("ui.guild.dungeon");
        }
        
        contributionValeL.text = JsonUtil.getString("ui.guild.contribution");
        curExpL.text = JsonUtil.getString("ui.guild.technologytips1");
        technologyTipL.text = JsonUtil.getString("ui.guild.technologytips2");
        rankingL.text = JsonUtil.getString("ui.guild.ranking");
        guildIconL.text = JsonUtil.getString("ui.guild.icon1");
        guildLvL.text = JsonUtil.getString("ui.guild.level");
        for (int i = 0; i < memberLvL.Length; i++)
        {
            memberLvL[i].text = JsonUtil.getString("ui.guild.kinglevel");
        }
        for (int i = 0; i < guildNameL.Length; i++)
        {
            guildNameL[i].text = JsonUtil.getString("ui.guild.name");
        }
        memberNameL.text = JsonUtil.getString("ui.guild.publicname");
        guardianInfoL.text = JsonUtil.getString("ui.guild.guardian");
        guildiconL.text = JsonUtil.getString("ui.guild.icon");
        guildnameL.text = JsonUtil.getString("ui.guild.name");
        guildlvL.text = JsonUtil.getString("ui.guild.level");
        guildmasterL.text = JsonUtil.getString("ui.guild.creater");
        guildguardianL.text = JsonUtil.getString("ui.guild.guardian");
        guilddeclarationL.text = JsonUtil.getString("ui.guild.declaration");
        guildannouncementL.text = JsonUtil.getString("ui.guild.announce");
        for (int i = 0; i < alterL.Length; i++)
        {
            alterL[i].text = JsonUtil.getString("ui.guild.alter");
        }
    }

    /// <summary>
    /// Refreshes only the info block and log, from Variables["DGuild"] rather than the init
    /// parameter; member, technology, rank and applicant rows are not rebuilt here.
    /// </summary>
    void OnEnable()
    {
        if(!inited)
        {
            return;
        }
        guildData = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        initInfo();
        initLog(guildData);
    }

    //获取公会信息
    public void initInfo()
    {
        JsonData stringData = FennoDexApplication.Instance.Config["string"] as JsonData;
        DGuildMember member = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;

        // Rank 1 shows transformMaster and hides quit; any other rank shows quit and hides
        // transformMaster.
        if (member.Rank == 1)
        {
            transformMaster.SetActive(true);
            quit.SetActive(false);
        }
        else
        {
            transformMaster.SetActive(false);
            quit.SetActive(true);
        }
        // Ranks 1 and 2 show both seteButton objects; rank 0 and every rank above 2 hide them, so
        // for example rank 3 gets no edit buttons.
        if(member.Rank <= 2 && member.Rank != 0)
        {
            seteButton[0].gameObject.SetActive(true);
            seteButton[1].gameObject.SetActive(true);
        }
        else
        {
            seteButton[0].gameObject.SetActive(false);
            seteButton[1].gameObject.SetActive(false);
        }

        guildName.text = guildData.Name_K;
        guildLv.text = "Lv " + guildData.Lv.ToString();
        guildDeclaration.text = guildData.Declaration;
        
        // The evolution spec is keyed by CurGuardianOrderEtc. With a guardian set, the text reads
        // like "Lv 5  <name> +3", where the name key is "ui.guild." + CurGuardianRefId + ".name" +
        // EvolutionStage.
        IGuardianEvolution spec = FennoDexApplication.getSpecItem<IGuardianEvolution>( guildData.CurGuardianOrderEtc.ToString());
       if(guildData.CurGuardianRefId == string.Empty || spec == null)
       {
           guardian.text =  string.Empty;
       }else{
           guardian.text = "Lv "+guildData.CurGuardianLv.ToString() +  "  "+JsonUtil.getString("ui.guild." + guildData.CurGuardianRefId +".name"+spec.EvolutionStage.ToString()) +" +" + guildData.CurGuardianOrderEtc.ToString();
       }

        // Shows current member count over the maximum from LuaUtil.guildMaxMemberNum, e.g.
        // "12/30".
        peopleNum.text = guildData.MemberList.Count.ToString() + "/" + LuaUtil.guildMaxMemberNum(guildData).ToString();
        guildMaster.text = guildData.MasterName;
        guildAnnouncement.text = guildData.Announcement;

        // Exp is cumulative, so the bar shows progress inside the current level: subtract the
        // TotalExp of level Lv-1 (0 at level 1 or below) and divide by CurExp of level Lv.
        // Example: Lv 3, Exp 350, TotalExp of level 2 = 300 and CurExp of level 3 = 200 give
        // "50/200" and a slider value of 0.25.
        IGuildExp currentExpSpec = FennoDexApplication.getSpecItem<IGuildExp>(guildData.Lv.ToString());
        double nextLvTotalExp = 0;
        if(guildData.Lv <=1)
        {
            nextLvTotalExp = 0;
        }else{
            IGuildExp lastGuildLvSpec = FennoDexApplication.getSpecItem<IGuildExp>((guildData.Lv - 1).ToString());
            nextLvTotalExp = lastGuildLvSpec.TotalExp;
        }

        exp.text = (guildData.Exp - nextLvTotalExp).ToString("F0") + "/" + currentExpSpec.CurExp.ToString();
        slider.value = (float)(guildData.Exp - nextLvTotalExp) / (float)currentExpSpec.CurExp;

        // A "sureIcon" entry in Variables takes precedence over the guild's stored Icon.
        if(FennoDexApplication.Instance.Variables.ContainsKey("sureIcon"))
        {
            guildIcon.spriteName = (string)FennoDexApplication.Instance.Variables["sureIcon"];
        }else{
            guildIcon.spriteName = guildData.Icon;
        }


    }

    //初始化公会成员列表
    private void initMemberList()
    {
        // Sorts the shared list in place, lowest Rank first, so the rows are created in that
        // order; each row gets a back-reference to this controller.
        List<DGuildMember> memberList = FennoDexApplication.Instance.Variables["GuildMemberList"] as List<DGuildMember>;

        memberList.Sort(guildMemberRaningComparer);

        for (int i = 0; i < memberList.Count; i++)
        {
            GameObject obj = UnityEngine.Object.Instantiate(item1) as GameObject;
            LuaUtil.initGameObject(obj, item1Trans);
            UIGuildMemberItemController ctrl = obj.GetComponent<UIGuildMemberItemController>();
            ctrl.uiRootCtrl = this;
            ctrl.setData(memberList[i]);
        }

    }

    /// <summary>
    /// updateGuildMemberList first updates the shared list in Variables; the member is then queued
    /// so Update can add its row on a later frame.
    /// </summary>
    public void createNewMember(DGuildMember newMember)
    {
        updateGuildMemberList(newMember);
        newAddMemberList.Add(newMember);
    }

    //初始化公会科技
    private void initGuildTechnology()
    {
        // The label shows UseContributionValue cast to int; each technology item receives its
        // index into SkillLvList together with guildData and this controller.
        DGuildMember member = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
        technologyList = new List<UIGuildTechnologyController>();
        technologyCurExp.text = ((int)member.UseContributionValue).ToString();
        for (int i = 0; i < guildData.SkillLvList.Count; i++)
        {
            GameObject obj = UnityEngine.Object.Instantiate(item2) as GameObject;
            LuaUtil.initGameObject(obj, item2Trans);
            UIGuildTechnologyController ctrl = obj.GetComponent<UIGuildTechnologyController>();
            technologyList.Add(ctrl);
            ctrl.setData(guildData, i, this);
        }
    }

    /// <summary>
    /// Redraws the same label that initGuildTechnology sets, using the same int cast.
    /// </summary>
    public void updateUseContrbutionValue(DGuildMember member)
    {
        technologyCurExp.text = ((int)member.UseContributionValue).ToString();
    }

    //初始化公会排名
    private void initGuildRank()
    {
        // Sorts the shared GuildRank list in place by ascending Ranking before one row is created
        // per guild.
        List<DGuild> guildRank = FennoDexApplication.Instance.Variables["GuildRank"] as List<DGuild>;
      
        guildRank.Sort(guildRaningComparer);

        for (int i = 0; i < guildRank.Count; i++)
        {
            GameObject obj = UnityEngine.Object.Instantiate(item3) as GameObject;
            LuaUtil.initGameObject(obj, item3Trans);

            UIGuildRankingController ctrl = obj.GetComponent<UIGuildRankingController>();
            ctrl.setData(guildRank[i]);
        }

    }

    /// <summary>
    /// Ascending by Ranking: Ranking 2 against 5 returns -1, so 2 comes first; equal values return
    /// 0, and List.Sort does not keep their original order.
    /// </summary>
    private int guildRaningComparer(DGuild left, DGuild right)
    {
        if (left.Ranking == right.Ranking)
        {
            return 0;

        }
        else if (left.Ranking > right.Ranking)
        {
            return 1;
        }
        return -1;
    }

    /// <summary>
    /// Ascending by Rank, so a member with Rank 1 sorts ahead of one with Rank 3.
    /// </summary>
    private int guildMemberRaningComparer(DGuildMember left, DGuildMember right)
    {
        if (left.Rank == right.Rank)
        {
            return 0;
        }
        else if (left.Rank > right.Rank)
        {
            return 1;
        }
        return -1;
    }

    //初始化公会入会申请
    private void initGuildApply()
    {
        // One applicant row per entry in Variables["GuildApplyList"]; each row is given this
        // controller.
        List<DGuildMember> memberList = FennoDexApplication.Instance.Variables["GuildApplyList"] as List<DGuildMember>;

        for (int i = 0; i < memberList.Count; i++)
        {
            GameObject obj = UnityEngine.Object.Instantiate(item4) as GameObject;
            LuaUtil.initGameObject(obj, item4Trans);
            UIGuildAdultController ctrl = obj.GetComponent<UIGuildAdultController>();
            ctrl.setData(memberList[i], this);
        }
    }


    /// <summary>
    /// Entering edit mode seeds the input with the label's current text and enables its collider.
    /// Leaving it resets the label to guildData.Declaration, so the label shows only what guildData
    /// holds.
    /// </summary>
    public void setDeclarationState()
    {
        if (declarationState[0].activeSelf)
        {
            declarationState[0].SetActive(false);
            declarationState[1].SetActive(true);

            declarationInput.isSelected = true;
            declarationInput.value = guildDeclaration.text;
            declarationInput.gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            declarationState[0].SetActive(true);
            declarationState[1].SetActive(false);
            declarationInput.isSelected = false;
            guildDeclaration.text = guildData.Declaration;

            declarationInput.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }


    //初始化公会记录
    public void initLog(DGuild guildData)
    {
        // Log rows are laid out by the UIGrid, which is switched on here before rows are added or
        // updated.
        this.guildData = guildData;
        item5Trans.GetComponent<UIGrid>().enabled = true;
        for (int i = 0; i < guildData.LogList.Count; i++)
        {
            GameObject obj;

            // Rows are named by their index ("0", "1", ...), so a later call, for example from
            // OnEnable, finds row i and updates it instead of instantiating another.
            if (item5Trans.FindChild(i.ToString()) != null)
            {
                obj = item5Trans.FindChild(i.ToString()).gameObject;
            }
            else
            {
                obj = UnityEngine.Object.Instantiate(item5) as GameObject;
                LuaUtil.initGameObject(obj, item5Trans, i.ToString());
            }

            UIGuildLogItemController ctrl = obj.GetComponent<UIGuildLogItemController>();
            ctrl.setData(guildData.LogList[i], guildData, this);
        }

    }

    /// <summary>
    /// Mirrors setDeclarationState for the announcement: entering edit mode copies the label into
    /// the input, and leaving it resets the label from guildData.Announcement.
    /// </summary>
    public void setAnnouncementState()
    {
        if (announcementState[0].activeSelf)
        {
            announcementState[0].SetActive(false);
            announcementState[1].SetActive(true);

            announcementInput.isSelected = true;
            announcementInput.value = guildAnnouncement.text;

            announcementInput.gameObject.GetComponent<BoxCollider>().enabled = true;
        }
        else
        {
            announcementState[0].SetActive(true);
            announcementState[1].SetActive(false);

            announcementInput.isSelected = false;
            guildAnnouncement.text = guildData.Announcement;

            announcementInput.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
    }

    /// <summary>
    /// Calls the same toggle; from edit mode this returns to display mode and restores the saved
    /// announcement.
    /// </summary>
    public void cancelAnnouncement()
    {
        setAnnouncementState();
    }

    /// <summary>
    /// Calls the declaration toggle the same way cancelAnnouncement does.
    /// </summary>
    public void cancelDeclaration()
    {
        setDeclarationState();
    }

    /// <summary>
    /// Every flag is cleared first, so only the conditions met on this call stay lit.
    /// </summary>
    public void judgeRedFlag(DGuild guildData)
    {
        DGuildMember member = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;

        //清除红点
        for (int i = 0; i < redFlag.Length; i++)
        {
            redFlag[i].gameObject.SetActive(false);
        }

        // Flag 0 lights when LuaUtil.getFlag(2, member.RedFlag) returns 0.
        if (LuaUtil.getFlag(2, member.RedFlag) == 0)
        {
            redFlag[0].gameObject.SetActive(true);
        }

        // Flag 1 lights whenever the guild has at least one applicant.
        if (guildData.ApplicantList.Count != 0)
        {
            redFlag[1].gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Toggles a member in the shared list. If an entry with the same Id_I exists, the first one is
    /// removed. Otherwise the member is appended only when its GuildId equals the current guild's
    /// Id_I. The list is then stored back under "GuildMemberList".
    /// </summary>
    public static void updateGuildMemberList(DGuildMember member)
    {
        List<DGuildMember> memberList = FennoDexApplication.Instance.Variables["GuildMemberList"] as List<DGuildMember>;
        DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;

        bool isFind = false;
        for (int i = 0; i < memberList.Count; i++)
        {
            if (memberList[i].Id_I == member.Id_I)
            {
                memberList.RemoveAt(i);
                isFind = true;
                break;
            }
        }

        if (!isFind && member.GuildId == guild.Id_I)
        {
            memberList.Add(member);
        }

        LuaUtil.setValueWithStringKeyToDictionary(FennoDexApplication.Instance.Variables, "GuildMemberList", memberList);
    }

    /// <summary>
    /// When the panel is destroyed, the scene controller stored under "SceneCtrl" refreshes its own
    /// red flags.
    /// </summary>
    protected void OnDestroy()
    {
        base.OnDestroy();
        GuildSceneController ctrl = FennoDexApplication.Instance.Variables["SceneCtrl"] as GuildSceneController;
        ctrl.refreshRedFlag();
    }

    /// <summary>
    /// Runs only while the queue is non-empty and the member grid is active, so members queued
    /// while that grid is hidden are drawn once it is shown. The grid is repositioned after each
    /// row, the member count is recomputed from Variables["DGuild"], and the queue is then cleared.
    /// </summary>
    void Update()
    {
        if (newAddMemberList.Count != 0 && item1Trans.gameObject.activeSelf)
        {
            item1Trans.GetComponent<UIGrid>().enabled = true;
            for (int i = 0; i < newAddMemberList.Count; i++)
            {
                GameObject obj = UnityEngine.Object.Instantiate(item1) as GameObject;
                LuaUtil.initGameObject(obj, item1Trans);
                UIGuildMemberItemController ctrl = obj.GetComponent<UIGuildMemberItemController>();
                ctrl.uiRootCtrl = this;
                ctrl.setData(newAddMemberList[i]);
                item1Trans.GetComponent<UIGrid>().Reposition();
            }
            DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
            peopleNum.text = guild.MemberList.Count.ToString() + "/" + LuaUtil.guildMaxMemberNum(guild).ToString();
            newAddMemberList.Clear();
        }
    }
}
