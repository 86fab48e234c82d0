/*
 * Answers VIP privilege checks from two sources: the DVip record in Variables and the IVip spec
 * row whose id is the VIP level as a string. Each read of instance refreshes both, so a reference
 * kept after that uses whatever was loaded at the time. Failed checks show an error dialog and
 * return false.
 */
using FennoDex.UI;
using FennoDex.Application;

public class VipPrivilegeManager {

    static VipPrivilegeManager _instance;
    com.model.thrift.game.DVip vipDate;
    com.model.bean.game.spec.IVip vipInfo;

	public VipPrivilegeManager () {
	}

    public static VipPrivilegeManager instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new VipPrivilegeManager();
            }
            // Refreshed on every access, not only on creation, so DVip must already be stored in
            // Variables.
            _instance.getVipInfo();
            return _instance;
        }
    }

    /// <summary>
    /// 获得Vip数据
    /// </summary>
    void getVipInfo()
    {
        vipDate = FennoDexApplication.Instance.Variables["DVip"] as com.model.thrift.game.DVip;
        // Example: VIP level 3 looks up the IVip entry with id "3"; if there is no such entry,
        // vipInfo is null.
        vipInfo = FennoDexApplication.getSpecItem<com.model.bean.game.spec.IVip>(vipDate.VipLevel.ToString());
    }
	/// <summary>
	/// PVP挑战次数购买
	/// </summary>
	public bool getVipPvpTimesReset() {
        com.model.thrift.game.DPlayerProfile playerInfo = FennoDexApplication.Instance.Variables["DPlayerProfile"] as com.model.thrift.game.DPlayerProfile;
        // Remaining arena purchases are checked before the cost.
        if (vipDate.ArenaBuyTimes <=0) {
			UIManager.Instance.popErrorDlg("ui.Pvp.notime");
			return false;
		}
        // CurRes[1] must be at least the fixed cost of 20.
        if (playerInfo.CurRes[1] - 20 < 0)
        {
            UIManager.Instance.popErrorDlg("error.client.vipOperation.diamond is not enough");
            return false;
		}
		return true;
	} 
	/// <summary>
	/// 获得副本加成
	/// </summary>
    public float getVipDungeonCollectUp()
    {
		return vipInfo.DungeonAward;
	}
    /// <summary>
    /// 购买技能点
    /// </summary>
    public int getVipBuySkillPointNum()
    {
        return vipInfo.SkillPointBuyTimes;
    }
	/// <summary>
	/// 黄金商店打折
	/// </summary>
    public float getVipGoldShopDiscount()
    {
        return vipInfo.GoldShop;
    }

    /// <summary>
    /// 世界频道刷新招募英雄次数
    /// </summary>
    public int getVipWolrdSummonHeroTime()
    {
        return vipInfo.WorldRecruitTime;
    }
    /// <summary>
    /// 自动战斗
    /// </summary>
    public bool getVipAutoBattle()
    {
        // Any non-zero AutoBattle value enables it.
        int status = vipInfo.AutoBattle;
        if (status == 0)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// 签到补天数
    /// </summary>
    public int getVipSignRemedyDays()
    {
        return vipInfo.SignRemedyDays;
    }
    /// <summary>
    /// 首冲或免费祈祷次数消耗减半
    /// </summary>
    public int getVipSumonOneHalfRes(int res) {
        // The cost is halved while SummonTimes is above 0, and integer division rounds down, so 5
        // becomes 2.
        if(vipDate.SummonTimes > 0)
        {
            res = res / 2;
        }
        return res;
    }
    /// <summary>
    /// 魂盒Vip特权
    /// </summary>
    public int getVipSoulBox(com.model.bean.game.spec.ISoulBox soulBoxInfo)
    {
        // Returns 0 below SeeVipLv, 1 at or above it, and 2 at or above UseVipLv. Example:
        // SeeVipLv 2, UseVipLv 5 and level 3 give 1. The Use check wins even when UseVipLv is
        // below SeeVipLv.
        int soulBoxStatus = 0;
        if (vipDate.VipLevel >= soulBoxInfo.SeeVipLv)
        {
            soulBoxStatus = 1;
        }
        if (vipDate.VipLevel >= soulBoxInfo.UseVipLv)
        {
            soulBoxStatus = 2;
        }
        return soulBoxStatus;
    }
    /// <summary>
    /// 公会钻石商店
    /// </summary>
    public bool getOpenGuildDiamond(com.model.bean.game.spec.IGuild guildSpec)
    {
        if (vipDate.VipLevel >= guildSpec.DiamondShopLimit)
        {
            return true;
        }
        else
        {
            // The required level is passed to the error text as its argument.
            UIManager.Instance.popErrorDlg("ui.guild.diamondshopvip", guildSpec.DiamondShopLimit);
            return false;
        }
    }

    /// <summary>
    /// 公会钻石购买图标
    /// </summary>
    public bool judgeGuildIconVipLv(com.model.bean.game.spec.IGuildIcon spec)
    {
        if (vipDate.VipLevel >= spec.VipLimit)
        {
            return true;
        }
        else
        {
            UIManager.Instance.popErrorDlg("ui.guild.buydiamondiconvip", spec.VipLimit);
            return false;
        }
    }
}
