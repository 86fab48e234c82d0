/*
 * Builds IVip records from a tab-separated table. It reads and discards three lines, takes the
 * fourth as column names, and turns each later line into one record until a blank line or the end
 * of the stream. Columns are matched by name through a switch, so their order is free and unknown
 * columns are ignored. Each record is stored under its Id, and a later row with the same Id
 * replaces the earlier one.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System;

namespace com.model.bean.game.spec
{
	public class IVipReader
	{

		private static readonly char[] m_splitChars = new[] { '\t' };

		public static Dictionary<string, object> Reader(StreamReader sr)
		{
			Dictionary<string, object> cacheDatas = new Dictionary<string, object>();

			string className = sr.ReadLine();
			string space1 = sr.ReadLine();
			string space2 = sr.ReadLine();
			string fieldName = sr.ReadLine();
			// Empty entries are kept, so header names and data cells keep the same positions.
			string[] filedNames = fieldName.Split(m_splitChars);
			for (int i = 0; i < filedNames.Length; i++)
			{
				// Skipped because Substring(0, 1) would throw on an empty name; such a name
				// matches no case.
				if (string.IsNullOrEmpty(filedNames[i]))
					continue;
				// Only the first letter is upper-cased, so "exp" becomes "Exp". Case labels
				// compare ordinally, so "EXP" would match nothing.
				filedNames[i] = filedNames[i].Substring(0, 1).ToUpperInvariant() + filedNames[i].Substring(1);
			}
			string line = sr.ReadLine();
			while (!string.IsNullOrEmpty(line))
			{
				string[] datas = line.Split(m_splitChars);


				IVip obj = new IVip();
				// Walks the header positions. A row with fewer cells than the header throws
				// IndexOutOfRangeException at datas[i], while extra cells are ignored.
				for (int i = 0; i < filedNames.Length; i++)
				{
					switch (filedNames[i])
					{
						case "Id":
							obj.Id = (datas[i]);
							break;
						case "Exp":
							obj.Exp = ConvertType.ToLong(datas[i]);
							break;
						case "SkillPointBuyTimes":
							obj.SkillPointBuyTimes = ConvertType.ToInt(datas[i]);
							break;
						case "WorldRecruitTime":
							obj.WorldRecruitTime = ConvertType.ToInt(datas[i]);
							break;
						case "SummonTenOdd":
							// Float columns parse with the invariant culture, so "1.5" reads the
							// same under any system locale.
							obj.SummonTenOdd = ConvertType.ToFloat(datas[i]);
							break;
						case "GoldShop":
							obj.GoldShop = ConvertType.ToFloat(datas[i]);
							break;
						case "FreeShopTimes":
							obj.FreeShopTimes = ConvertType.ToInt(datas[i]);
							break;
						case "SummonOneHero":
							obj.SummonOneHero = ConvertType.ToInt(datas[i]);
							break;
						case "AutoBattle":
							obj.AutoBattle = ConvertType.ToInt(datas[i]);
							break;
						case "SignRemedyDays":
							obj.SignRemedyDays = ConvertType.ToInt(datas[i]);
							break;
						case "OnePressUpEquip":
							obj.OnePressUpEquip = ConvertType.ToInt(datas[i]);
							break;
						case "SweepTicket":
							obj.SweepTicket = ConvertType.ToInt(datas[i]);
							break;
						case "CanSweepTen":
							obj.CanSweepTen = ConvertType.ToInt(datas[i]);
							break;
						case "PowerBuyTimes":
							obj.PowerBuyTimes = ConvertType.ToInt(datas[i]);
							break;
						case "GoldBuyTimes":
							obj.GoldBuyTimes = ConvertType.ToInt(datas[i]);
							break;
						case "LevelResetTimes":
							obj.LevelResetTimes = ConvertType.ToInt(datas[i]);
							break;
						case "CanResetSkill":
							obj.CanResetSkill = ConvertType.ToInt(datas[i]);
							break;
						case "ArenaBuyTimes":
							obj.ArenaBuyTimes = ConvertType.ToInt(datas[i]);
							break;
						case "CanResetArena":
							obj.CanResetArena = ConvertType.ToInt(datas[i]);
							break;
						case "KingTimes":
							obj.KingTimes = ConvertType.ToInt(datas[i]);
							break;
						case "SkyResetTimes":
							obj.SkyResetTimes = ConvertType.ToInt(datas[i]);
							break;
						case "KingBuyTimes":
							obj.KingBuyTimes = ConvertType.ToInt(datas[i]);
							break;
						case "CanResetKing":
							obj.CanResetKing = ConvertType.ToInt(datas[i]);
							break;
						case "DungeonAward":
							obj.DungeonAward = ConvertType.ToFloat(datas[i]);
							break;
						case "DungeonBoxAward":
							obj.DungeonBoxAward = ConvertType.ToFloat(datas[i]);
							break;
						case "GuildAward":
							obj.GuildAward = ConvertType.ToInt(datas[i]);
							break;
						case "FreeTrainTimes":
							obj.FreeTrainTimes = ConvertType.ToInt(datas[i]);
							break;
						case "BuyTrainTimes":
							obj.BuyTrainTimes = ConvertType.ToInt(datas[i]);
							break;
						case "GuildBattleTimes":
							obj.GuildBattleTimes = ConvertType.ToInt(datas[i]);
							break;
						case "FoodWildTimes":
							obj.FoodWildTimes = ConvertType.ToInt(datas[i]);
							break;
						case "Diamond":
							obj.Diamond = ConvertType.ToInt(datas[i]);
							break;
						case "ItemList":
							// The comma-separated items stay strings, so "a,b" gives {"a","b"}.
							obj.ItemList = ConvertType.ToArrayString(datas[i]);
							break;
					}
				}

				cacheDatas[obj.Id] = (obj);
				line = sr.ReadLine();
			}
			return cacheDatas;
		}
	}
}
