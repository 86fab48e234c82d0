/*
 * Sends one table stream to the reader for that table. Reader takes the stream's first line as the
 * table name and returns it through groupName. It then hands the same stream to the matching
 * per-table Reader, which carries on from the next line. The stream position is the only state
 * passed between them, so nothing else may read from sr between the name line and the dispatched
 * call. Every branch returns a Dictionary<String, Object> keyed by record Id, and an unrecognised
 * name gives an empty dictionary rather than an error.
 */
namespace com.model.bean.game.spec
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;

    #endregion

    /// <summary>
    /// Holds no state; all work is in the static Reader method, and the mapping from table name to
    /// reader is fixed in its switch.
    /// </summary>
    public class IReaderManager
    {
        #region Methods

        /// <summary>
        /// groupName is an out parameter so the caller learns which table the dictionary holds,
        /// even when the name is unknown and the dictionary is empty. Values are typed as Object,
        /// so a caller must cast them to the record type for that name, for example IMedica for
        /// "IMedica", and must pass a stream positioned at the name line.
        /// </summary>
        public static Dictionary<String, Object> Reader(out String groupName, StreamReader sr)
        {
            // Because this line is read here, the per-table readers count their header lines from
            // the line after it. For the readers defined alongside this class, a full file is the
            // name line, then four header lines, then the data rows.
            groupName = sr.ReadLine(); //直接读第一行作为类名
            
            // Matching is exact and case-sensitive with no trimming, so "IMedica " with a trailing
            // space, or "imedica", falls to default. An empty stream gives a null groupName, which
            // a string switch also sends to default.
            switch(groupName)
            {
              	// Each case hands off to the class whose name is the table name followed by Reader
              	// and returns that reader's dictionary directly, so the stream is left wherever
              	// that reader stopped.
              	case "IActivityShop":
                    return IActivityShopReader.Reader(sr);
              	case "IAnnouncement":
                    return IAnnouncementReader.Reader(sr);
              	case "IArenaAward":
                    return IArenaAwardReader.Reader(sr);
              	case "IArenaRobotRank":
                    return IArenaRobotRankReader.Reader(sr);
              	case "IArenaTenRank":
                    return IArenaTenRankReader.Reader(sr);
              	case "IAttendance":
                    return IAttendanceReader.Reader(sr);
              	case "IBag":
                    return IBagReader.Reader(sr);
              	case "IBlackDiamondShop":
                    return IBlackDiamondShopReader.Reader(sr);
              	case "IBuff":
                    return IBuffReader.Reader(sr);
              	case "IBuffType":
                    return IBuffTypeReader.Reader(sr);
              	case "IBuilding":
                    return IBuildingReader.Reader(sr);
              	case "IChannel":
                    return IChannelReader.Reader(sr);
              	case "IConstant":
                    return IConstantReader.Reader(sr);
              	case "IConversionCode":
                    return IConversionCodeReader.Reader(sr);
              	case "IDaySignIn":
                    return IDaySignInReader.Reader(sr);
              	case "IDiamondShop":
                    return IDiamondShopReader.Reader(sr);
              	case "IDungeon":
                    return IDungeonReader.Reader(sr);
              	case "IDungeonBoxPool":
                    return IDungeonBoxPoolReader.Reader(sr);
              	case "IDungeonFriendBoxPool":
                    return IDungeonFriendBoxPoolReader.Reader(sr);
              	case "IDungeonTime":
                    return IDungeonTimeReader.Reader(sr);
              	case "IEquip":
                    return IEquipReader.Reader(sr);
              	case "IEquipAdvanced":
                    return IEquipAdvancedReader.Reader(sr);
              	case "IEquipLevelUp":
                    return IEquipLevelUpReader.Reader(sr);
              	case "IFirstCharge":
                    return IFirstChargeReader.Reader(sr);
              	case "IFitness":
                    return IFitnessReader.Reader(sr);
              	case "IFood":
                    return IFoodReader.Reader(sr);
              	case "IFoodBuilding":
                    return IFoodBuildingReader.Reader(sr);
              	case "IFoodQulity":
                    return IFoodQulityReader.Reader(sr);
              	case "IFoodWildLevel":
                    return IFoodWildLevelReader.Reader(sr);
              	case "IGem":
                    return IGemReader.Reader(sr);
              	case "IGiftShop":
                    return IGiftShopReader.Reader(sr);
              	case "IGrowthPlan":
                    return IGrowthPlanReader.Reader(sr);
              	case "IGuardian":
                    return IGuardianReader.Reader(sr);
              	case "IGuardianCultivate":
                    return IGuardianCultivateReader.Reader(sr);
              	case "IGuardianEvolution":
                    return IGuardianEvolutionReader.Reader(sr);
              	case "IGuardianExp":
                    return IGuardianExpReader.Reader(sr);
              	case "IGuardianTech":
                    return IGuardianTechReader.Reader(sr);
              	case "IGuardianTrain":
                    return IGuardianTrainReader.Reader(sr);
              	case "IGuild":
                    return IGuildReader.Reader(sr);
              	case "IGuildBattleAward":
                    return IGuildBattleAwardReader.Reader(sr);
              	case "IGuildBattlePrivateAwardC":
                    return IGuildBattlePrivateAwardCReader.Reader(sr);
              	case "IGuildBattleStrongPoint":
                    return IGuildBattleStrongPointReader.Reader(sr);
              	case "IGuildDiamondShop":
                    return IGuildDiamondShopReader.Reader(sr);
              	case "IGuildExp":
                    return IGuildExpReader.Reader(sr);
              	case "IGuildIcon":
                    return IGuildIconReader.Reader(sr);
              	case "IGuildShop":
                    return IGuildShopReader.Reader(sr);
              	case "IGuildTimeLimitTaskPool":
                    return IGuildTimeLimitTaskPoolReader.Reader(sr);
              	case "IHero":
                    return IHeroReader.Reader(sr);
              	case "IHeroBreak":
                    return IHeroBreakReader.Reader(sr);
              	case "IHeroBreakExProperty":
                    return IHeroBreakExPropertyReader.Reader(sr);
              	case "IHeroExp":
                    return IHeroExpReader.Reader(sr);
              	case "IHeroFetter":
                    return IHeroFetterReader.Reader(sr);
              	case "IHeroIllustrated":
                    return IHeroIllustratedReader.Reader(sr);
              	case "IHeroSoulShop":
                    return IHeroSoulShopReader.Reader(sr);
              	case "IHeroStarUp":
                    return IHeroStarUpReader.Reader(sr);
              	case "IHotel":
                    return IHotelReader.Reader(sr);
              	case "IHotelOdd":
                    return IHotelOddReader.Reader(sr);
              	case "IKingSuit":
                    return IKingSuitReader.Reader(sr);
              	case "IKingTitle":
                    return IKingTitleReader.Reader(sr);
              	case "IKingdom":
                    return IKingdomReader.Reader(sr);
              	case "IKingdomSeason":
                    return IKingdomSeasonReader.Reader(sr);
              	case "IKingdomSeasonRankingAward":
                    return IKingdomSeasonRankingAwardReader.Reader(sr);
              	case "IKingdomSeasonStageAward":
                    return IKingdomSeasonStageAwardReader.Reader(sr);
              	case "IKingdomShop":
                    return IKingdomShopReader.Reader(sr);
              	case "ILevel":
                    return ILevelReader.Reader(sr);
              	// The readers defined alongside this class, IMedica through IRedHeroPool, read
              	// rows until an empty line or end of stream. When they return, the stream sits
              	// just past the blank line that ended the table, or at its end.
              	case "IMedica":
                    return IMedicaReader.Reader(sr);
              	case "IMonster":
                    return IMonsterReader.Reader(sr);
              	case "INewb":
                    return INewbReader.Reader(sr);
              	// The IOneSummonPool and IRedHeroPool readers parse the same Id and HeroList
              	// layout but build different record types, so only the name line decides which
              	// type the caller receives.
              	case "IOneSummonPool":
                    return IOneSummonPoolReader.Reader(sr);
              	case "IOpenBox":
                    return IOpenBoxReader.Reader(sr);
              	case "IPlayer":
                    return IPlayerReader.Reader(sr);
              	case "IPrize":
                    return IPrizeReader.Reader(sr);
              	case "IProp":
                    return IPropReader.Reader(sr);
              	case "IPropTable":
                    return IPropTableReader.Reader(sr);
              	case "IPvpShop":
                    return IPvpShopReader.Reader(sr);
              	case "IRebirthHeroDiamond":
                    return IRebirthHeroDiamondReader.Reader(sr);
              	case "IRedHeroPool":
                    return IRedHeroPoolReader.Reader(sr);
              	case "ISevenDaySignIn":
                    return ISevenDaySignInReader.Reader(sr);
              	case "IShop":
                    return IShopReader.Reader(sr);
              	case "IShopPrice":
                    return IShopPriceReader.Reader(sr);
              	case "IShopRefresh":
                    return IShopRefreshReader.Reader(sr);
              	case "ISkill":
                    return ISkillReader.Reader(sr);
              	case "ISkillUpPrice":
                    return ISkillUpPriceReader.Reader(sr);
              	case "ISkyExp":
                    return ISkyExpReader.Reader(sr);
              	case "ISkyland":
                    return ISkylandReader.Reader(sr);
              	case "ISlotPrice":
                    return ISlotPriceReader.Reader(sr);
              	case "ISmeltHero":
                    return ISmeltHeroReader.Reader(sr);
              	case "ISoulBox":
                    return ISoulBoxReader.Reader(sr);
              	case "IState":
                    return IStateReader.Reader(sr);
              	case "ISuit":
                    return ISuitReader.Reader(sr);
              	case "ITask":
                    return ITaskReader.Reader(sr);
              	case "ITechnology":
                    return ITechnologyReader.Reader(sr);
              	case "ITenSummonPool":
                    return ITenSummonPoolReader.Reader(sr);
              	case "IVip":
                    return IVipReader.Reader(sr);
              	case "IWeeklyGuildBattleAward":
                    return IWeeklyGuildBattleAwardReader.Reader(sr);
              	case "IWorldSummonPool":
                    return IWorldSummonPoolReader.Reader(sr);
              	case "IWorship":
                    return IWorshipReader.Reader(sr);
                // Unknown names return a new, empty dictionary and read nothing past the name
                // line, so the table's remaining lines stay unread in the stream.
                default:
                    return new Dictionary<String, Object>();
            }
        }
        #endregion
    }
}
