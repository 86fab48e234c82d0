/*
 * Parses a tab-separated monster table from a stream into a dictionary that maps each row's Id to
 * an IMonster. After four header lines, the last of which gives the column names, every row up to
 * the first empty line becomes one IMonster. Its properties are filled from the cells whose column
 * names match them. Id, Type and Animation stay as text, and the rest pass through ConvertType as
 * ints, floats, int arrays, float arrays or string arrays, depending on the column. The dictionary
 * holds IMonster values typed as Object, so callers cast them on lookup.
 */
namespace com.model.bean.game.spec
{
    #region

    using System;
    using System.Collections.Generic;
    using System.IO;

    #endregion

    public class IMonsterReader
    {
        #region Static Fields
        
        //name IMonster
        readonly static char[] m_splitChars = new char[] { '\t'};
        #endregion

        #region Methods

        public static Dictionary<String, Object> Reader(StreamReader sr)
        {
            var result = new Dictionary<String, Object>();
            
            String line1 = sr.ReadLine();//第一行
            String line2 = sr.ReadLine();//注释

            String line3 = sr.ReadLine();//服务器标记
            String line4 = sr.ReadLine();//字段
            
            // The stream must hold at least four lines at this point; with fewer, line4 is null
            // and Split throws NullReferenceException.
            String[] fileds = line4.Split(m_splitChars);

            for (int i = 0; i < fileds.Length; i++)
            {
                if (string.IsNullOrEmpty(fileds[i]))
                    continue;

                // A header written "isBoss" becomes "IsBoss" and matches its case; an empty name
                // is skipped here and matches nothing below.
                fileds[i] = fileds[i].Substring(0, 1).ToUpperInvariant() + fileds[i].Substring(1);
            }

            for (String line = sr.ReadLine(); !String.IsNullOrEmpty(line); line = sr.ReadLine())
            {
                String[] data = line.Split(m_splitChars);
                var tData = new IMonster();
                // Cells are read by header position, so a row needs more cells than the position
                // of its last recognised column, or data[i] throws IndexOutOfRangeException; cells
                // beyond the header's width are never read.
                for (int i = 0; i < fileds.Length; i++)
                {
                    // Unknown column names fall through without effect, and if a name repeats, the
                    // rightmost column's value wins because the loop runs left to right.
                    switch(fileds[i])
                    {
                  		case "Id":
                            tData.Id = data [i];
                            break;
                  		case "Type":
                            tData.Type = data [i];
                            break;
                  		case "Idx":
                            tData.Idx = ConvertType.ToInt (data [i]);
                            break;
                  		case "Volume":
                            tData.Volume = ConvertType.ToInt (data [i]);
                            break;
                  		case "IsBoss":
                            tData.IsBoss = ConvertType.ToInt (data [i]);
                            break;
                  		case "Animation":
                            tData.Animation = data [i];
                            break;
                  		case "AttackEffect1":
                            tData.AttackEffect1 = ConvertType.ToArrayString (data [i]);
                            break;
                  		case "AttackEffect2":
                            tData.AttackEffect2 = ConvertType.ToArrayString (data [i]);
                            break;
                  		case "AttackTimes":
                            tData.AttackTimes = ConvertType.ToInt (data [i]);
                            break;
                  		case "HurtPercent":
                            tData.HurtPercent = ConvertType.ToFloat (data [i]);
                            break;
                  		case "TimeStartAI":
                            tData.TimeStartAI = ConvertType.ToInt (data [i]);
                            break;
                  		case "TimeLimit":
                            tData.TimeLimit = ConvertType.ToInt (data [i]);
                            break;
                  		case "SkillInterval":
                            tData.SkillInterval = ConvertType.ToArrayInt (data [i]);
                            break;
                  		case "SkillList":
                            tData.SkillList = ConvertType.ToArrayString (data [i]);
                            break;
                  		case "NewSkillList":
                            tData.NewSkillList = ConvertType.ToArrayString (data [i]);
                            break;
                  		case "BattleProperty":
                            tData.BattleProperty = ConvertType.ToArrayInt (data [i]);
                            break;
                  		case "ExtendProperty":
                            tData.ExtendProperty = ConvertType.ToArrayFloat (data [i]);
                            break;
                  		case "AttackSpeed":
                            tData.AttackSpeed = ConvertType.ToFloat (data [i]);
                            break;
                  		case "MonsterFightForce":
                            tData.MonsterFightForce = ConvertType.ToInt (data [i]);
                            break;
                    }
                }
                // A later row with an Id already seen replaces the earlier IMonster.
                result[tData.Id] = tData;
            }
            return result;
        }
        #endregion
    }
}
