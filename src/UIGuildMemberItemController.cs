/*
 * Draws one member row: colored name, level, localized rank text, contribution, dungeon layer,
 * kingdom head texture and VIP digits. privelege compares the viewer's Rank with the member's to
 * show one of the three button groups in state and turns off the add-friend button for existing
 * friends.
 */
using FennoDex.Application;
using LitJson;
using UnityEngine;
using com.model.thrift.game;
using com.model.bean.game.spec;
using FennoDex.Util;

public class UIGuildMemberItemController : UIController
{
    public UIGuildIManageController uiRootCtrl { get; set;}

    public DGuildMember member { get; set;}

    public UILabel name;
    public UILabel level;
    public UILabel rank;
    public UILabel dungeonNum;
    public UILabel exp;
    public UILabel deleteL;
    public UILabel friendL;
    public UILabel upjobL;
    public UILabel downjobL;
    public UITexture head;
    public Transform vipTrans;

    public GameObject[] state;
    public BoxCollider box;

    void Start()
    {
        JsonData stringData = FennoDexApplication.Instance.Config["string"] as JsonData;
        deleteL.text = JsonUtil.getString("ui.guild.kick");
        friendL.text = JsonUtil.getString("ui.guild.friend");
        upjobL.text = JsonUtil.getString("ui.guild.jobup");
        downjobL.text = JsonUtil.getString("ui.guild.jobdown");
    }

    public void setData(DGuildMember member, bool transMaster = false)
    {
        this.member = member;
        JsonData stringData = FennoDexApplication.Instance.Config["string"] as JsonData;

        // NGUI color tags: [ff7900] by default, replaced by [38f7e3] when the row is the local
        // player.
        name.text = "[ff7900]" + this.member.NickName;

        if (member.Id_I == HomeController.getPlayerProfile(false).Id_I)
        {
            name.text = "[38f7e3]" + this.member.NickName;
        }

        level.text = "Lv " + this.member.Level.ToString();
        rank.text = JsonUtil.getString("ui.guild.rank" + this.member.Rank.ToString());
        exp.text = member.ContributionValue.ToString("F0");
        dungeonNum.text = member.DungeonLayer.ToString();

        // The head texture comes from the kingdom spec keyed "kingdom-" plus KingdomImage.
        IKingdom kingdomSpec = FennoDexApplication.getSpecItem<IKingdom>("kingdom-"+member.KingdomImage.ToString());
        head.mainTexture = UIKingdomController.generateKingHeadTexture(kingdomSpec, false, UIRoleController.CS_KING_HEAD);
        privelege(transMaster);
        vipInfo();
    }

    public void privelege(bool transMaster)
    {
        DGuildMember myself = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
        int myRank = myself.Rank;

        // All groups are hidden first; with transMaster true they stay hidden and box is left
        // unchanged.
        for (int i = 0; i < state.Length; i++)
        {
            state[i].SetActive(false);
        }
        if (!transMaster)
        {
            // State[0] needs a viewer Rank of at most 2 and lower than the member's. Inside it, a
            // member Rank of 2 or less disables "shengzhi", 4 or more disables "jiangzhi", and 3
            // enables both. Example: viewer 1 and member 2 show state[0] with "shengzhi" disabled.
            if (myRank <= 2 && myRank < member.Rank)
            {
                state[0].SetActive(true);
                if (member.Rank <= 2)
                {
                    state[0].transform.FindChild("shengzhi").GetComponent<UIButton>().isEnabled = false;
                }
                else if (member.Rank >= 4)
                {
                    state[0].transform.FindChild("jiangzhi").GetComponent<UIButton>().isEnabled = false;
                }
                else
                {
                    state[0].transform.FindChild("shengzhi").GetComponent<UIButton>().isEnabled = true;
                    state[0].transform.FindChild("jiangzhi").GetComponent<UIButton>().isEnabled = true;
                }

            }
            else if (myRank == 3 && myRank < member.Rank)
            {
                state[1].SetActive(true);
            }
            else
            {
                state[2].SetActive(true);
            }
            box.enabled = false;
        }

        // If the member is in the friend list or matches its Id_I, "jiahaoyou" is disabled in
        // every state group, including hidden ones.
        if (FennoDexApplication.Instance.Variables.ContainsKey("DFriend"))
        {
            DFriend friend = FennoDexApplication.Instance.Variables["DFriend"] as DFriend;
            if (friend.PlayerList.Contains(member.Id_I) || friend.Id_I == member.Id_I)
            {
                for (int i = 0; i < state.Length; i++)
                {
                    state[i].transform.FindChild("jiahaoyou").GetComponent<UIButton>().isEnabled = false;
                }
            }
        }
    }

     private void vipInfo()
    {
        int vip = member.VipLevel;

        // Values of 10 or more use their first two decimal digits, so 12 sets "vipshuzi-1" and
        // "vipshuzi-2". Smaller values hide child "2" and use a single digit, so 7 sets
        // "vipshuzi-7".
        if (vip >= 10)
        {
            vipTrans.FindChild("1").GetComponent<UISprite>().spriteName = "vipshuzi-" + vip.ToString().Substring(0, 1);
            vipTrans.FindChild("2").GetComponent<UISprite>().spriteName = "vipshuzi-" + vip.ToString().Substring(1, 1);
        }
        else
        {
            vipTrans.FindChild("2").gameObject.SetActive(false);
            vipTrans.FindChild("1").GetComponent<UISprite>().spriteName = "vipshuzi-" + vip;
        }
    }

}
