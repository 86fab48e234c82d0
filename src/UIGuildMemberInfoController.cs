/*
 * Opens a member's info panel and decides which action objects to show from the viewer's own Rank
 * and the target's Rank. All five actions start hidden and stay hidden when the viewer opens their
 * own entry.
 */
using System;
using UnityEngine;
using FennoDex.Application;

using com.model.thrift.game;

public class UIGuildMemberInfoController : UIController
{

    public UILabel memberName;
    public UILabel memberLevel;

    public GameObject weChat;
    public GameObject raiseRank;
    public GameObject reduceRank;
    public GameObject devolveGuild;
    public GameObject deleteMember;

    private DGuildMember self;
    private DGuildMember member;

    public override void init(System.Object param)
    {
        member = param as DGuildMember;
        self = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
        memberName.text = member.NickName;
        memberLevel.text = member.Level.ToString();

        weChat.SetActive(false);
        raiseRank.SetActive(false);
        reduceRank.SetActive(false);
        devolveGuild.SetActive(false);
        deleteMember.SetActive(false);

        // Viewing yourself stops here with every action hidden.
        if (self.Id_I.Equals(member.Id_I))
        {
            return;
        }

        // Rank 0 gets weChat, devolveGuild and deleteMember, plus reduceRank for a rank-1 target
        // or raiseRank for a rank-2 target. Rank 1 gets weChat, plus deleteMember for rank-2
        // targets. Rank 2 gets only weChat, and any other rank gets nothing.
        if (self.Rank == 0)
        {
            if (member.Rank == 1)
            {
                reduceRank.SetActive(true);
            }
            else if (member.Rank == 2)
            {
                raiseRank.SetActive(true);
            }
            weChat.SetActive(true);
            devolveGuild.SetActive(true);
            deleteMember.SetActive(true);
        }
        else if (self.Rank == 1)
        {
            weChat.SetActive(true);
            if (member.Rank == 2)
            {
                deleteMember.SetActive(true);
            }
        }
        else if (self.Rank == 2)
        {
            weChat.SetActive(true);
        }
    }
}
