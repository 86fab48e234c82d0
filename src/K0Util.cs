/*
 * Keeps a client-side cache of player records in a string-keyed dictionary and merges server
 * updates into it. Records carry an Id_I and a long Mark, and the higher Mark wins. Objects passed
 * to removePlayerData are kept as tombstones, so a later copy that is no newer is dropped rather
 * than re-added. The first read of instance binds the cache to
 * FennoDexApplication.Instance.Variables, so the application must exist before then. After most
 * changes the hero sort table and UI icon marks are refreshed, unless the instance is flagged as a
 * robot. Static helpers also compute king and hero bonuses from suits, titles and buffs, check
 * guardian evolution, DES-encrypt strings and apply award bundles.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using com.model.thrift.game;
using com.model.bean.game.spec;
using UnityEngine;
using FennoDex.Util;
using FennoDex.Application;
using System.Security.Cryptography;
using System.Text;
using System.IO;

/// <summary>
/// Instance members hold the merge state. Static members read
/// FennoDexApplication.Instance.Variables directly or go through the instance singleton.
/// </summary>
public class K0Util
{
    /// <summary>
    /// Set only by isRobot. When true, updateGameSomething returns at once, so no sort table or
    /// icon-mark refresh happens.
    /// </summary>
    private bool robot;

    /// <summary>
    /// Each key maps either to a typed List of records, for the key-based methods, or to one object
    /// keyed by its short type name, for updatePlayerData(object). Unless init is given another
    /// dictionary, this is the application's own Variables, so other code sees every change.
    /// </summary>
    private Dictionary<string, object> container;

    /// <summary>
    /// Per key, the records removed through removePlayerData. An incoming record with the same Id_I
    /// and a Mark no higher than a tombstone's is discarded. Entries are pruned only in
    /// updatePlayerDataList, when a strictly newer copy arrives.
    /// </summary>
    private Dictionary<string, System.Collections.IList> removedBuildingList = new Dictionary<string, System.Collections.IList>();

    public K0Util()
    {
    }

    public static Color WARRIOR_COLOR = new Color(1.0f, 0.474509803921569f, 0.0f);

    public static Color WIZARD_COLOR = new Color(1.0f, 0.929411764705882f, 0.0f);

    public static Color PRIEST_COLOR = new Color(0.0f, 1.0f, 0.709803921568627f);

    public static Color ELEMENT_FIRE_COLOR = new Color(1f, 0, 0, 1f);
    public static Color ELEMENT_ICE_COLOR = new Color(0, 0, 1f, 1f);
    public static Color ELEMENT_NATURE_COLOR = new Color(0, 1f, 0, 1f);
    public static Color ELEMENT_DARK_COLOR = new Color(0.862745098039216f, 0, 255, 1f);
    public static Color ELEMENT_LIGHT_COLOR = new Color(1f, 1f, 1f, 1f);

    public static Color ENOUGH_COLOR = new Color(0.282352941176471f, 1.0f, 0.0f);

    public static Color NOT_ENOUGH_COLOR = new Color(1.0f, 0.0f, 0.0f);

    public static Color HERO_QUALITY_0_COLOR = new Color(0.8f, 0.8f, 0.8f);

    public static Color HERO_QUALITY_1_COLOR = new Color(0.0274509803921569f, 0.764705882352941f, 0.992156862745098f);

    public static Color HERO_QUALITY_2_COLOR = new Color(0.909803921568627f, 0.023529411764706f, 1.0f);

    public static Color HERO_QUALITY_3_COLOR = new Color(1.0f, 0.501960784313725f, 0.0f);

    public static Color HERO_QUALITY_4_COLOR = new Color(1.0f, 0.0f, 0.0901960784313725f);

    public static string desPassword = "CHANGEME";

    public static string language = string.Empty;

    private static K0Util _instance = null;

    /// <summary>
    /// Lazily creates the singleton on first read and calls init(null), which binds container to
    /// the application's Variables. Later reads return the same object.
    /// </summary>
    public static K0Util instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new K0Util();
                _instance.init(null);
            }

            return _instance;
        }
    }

    /// <summary>
    /// A null argument selects the application's variable dictionary. Otherwise the caller's
    /// dictionary is stored by reference, not copied, and later merges write into it.
    /// </summary>
    public void init(Dictionary<string, object> c)
    {
        if (c == null)
        {
            container = FennoDexApplication.Instance.Variables;
        }
        else
        {
            container = c;
        }
    }

    /// <summary>
    /// One-way switch: no shown method clears robot again.
    /// </summary>
    public void isRobot()
    {
        this.robot = true;
    }

    /// <summary>
    /// Merges one record into the list under key. It returns obj when obj is stored, the cached
    /// element when that element's Mark is equal or higher, or null when a tombstone is at least as
    /// new. Example: the cache holds Id 7 with Mark 5. An incoming Id 7 with Mark 3 returns the
    /// cached copy, while Mark 6 replaces it at the same index. The record type needs public Id_I
    /// and long Mark properties, or the reflection calls and long casts throw.
    /// </summary>
    public object updatePlayerData(string key, object obj)
    {
        if (obj == null)
        {
            return null;
        }

        // Check if object has been removed.
        System.Collections.IList removedList = null;

        // Id_I is looked up on obj's type and then invoked on tombstones and list elements too, so
        // those are expected to be the same type.
        PropertyInfo IdProperty = obj.GetType().GetProperty("Id_I");

        if (this.removedBuildingList.TryGetValue(key, out removedList))
        {
            foreach (object building in removedList)
            {
                // Id values are compared with Equals on the boxed results, so equal ids match by
                // value rather than by reference.
                if (IdProperty.GetGetMethod().Invoke(obj, null).Equals(IdProperty.GetGetMethod().Invoke(building, null))
                    &&
                    (long)obj.GetType().GetProperty("Mark").GetGetMethod().Invoke(building, null) >=
                    (long)obj.GetType().GetProperty("Mark").GetGetMethod().Invoke(obj, null))
                {
                    // A record removed at an equal or later Mark returns null before the container
                    // is touched and before any UI refresh.
                    return null;
                }
            }
        }

        PropertyInfo markProperty = obj.GetType().GetProperty("Mark");
        object resultObject = obj;

        object list = null;

        if (container.TryGetValue(key, out list))
        {
            bool exists = false;
            // The stored value is cast to IList, so a key that holds a single object here throws
            // InvalidCastException.
            System.Collections.IList familyList = (System.Collections.IList)list;

            for (int i = 0; i < familyList.Count; i++)
            {
                object tf = familyList[i];

                if (IdProperty.GetGetMethod().Invoke(obj, null).Equals(IdProperty.GetGetMethod().Invoke(tf, null)))
                {
                    exists = true;

                    // Mark.
                    if (((long)markProperty.GetGetMethod().Invoke(tf, null)) >= ((long)markProperty.GetGetMethod().Invoke(obj, null)))
                    {
                        // On equal Marks the cached copy is kept, so a repeated delivery of the
                        // same version changes nothing.
                        resultObject = tf;
                    }
                    else
                    {
                        // Removing and then inserting at i keeps the record's position in the
                        // list, so list order stays stable across updates.
                        familyList.Remove(tf);
                        familyList.Insert(i, obj);
                    }


                    break;
                }
            }

            if (!exists)
            {
                // A new Id is appended at the end of the existing list.
                familyList.Add(obj);
            }
        }
        else
        {
            // The first record for a key creates a List<T> of obj's runtime type, so typed reads
            // like "as List<DBuilding>" in getKingFightForce succeed.
            System.Type generalList = typeof(List<>);
            System.Type actualList = generalList.MakeGenericType(new System.Type[] { obj.GetType() });
            System.Collections.IList newList = (System.Collections.IList)System.Activator.CreateInstance(actualList);

            // Add object.
            newList.Add(obj);

            // Add key/list.
            container.Add(key, newList);
        }

        // The refresh runs even when the cached copy won and nothing in the list changed.
        updateGameSomething(key);

        return resultObject;
    }

    /// <summary>
    /// Batch form of updatePlayerData(key, obj). It first removes from bList, in place, every
    /// element that a tombstone is at least as new as, and then merges the rest into the cached
    /// list. The return value is bList itself after that filtering. When the key has no list yet,
    /// bList itself becomes the cached list.
    /// </summary>
    public System.Collections.IList updatePlayerDataList(string key, System.Collections.IList bList)
    {
        if (bList == null)
        {
            return null;
        }

        // Get real list type.
        System.Type listType = bList.GetType().GetGenericArguments()[0];

        PropertyInfo IdProperty = listType.GetProperty("Id_I");

        // Remove all removed elements.
        System.Collections.IList removedList = null;
        List<object> removedObjects = new List<object>();

        if (this.removedBuildingList.TryGetValue(key, out removedList))
        {
            foreach (object building in removedList)
            {
                // Iterating over an ArrayList copy lets bList.Remove run inside the loop without
                // breaking enumeration.
                foreach (object tf in new System.Collections.ArrayList(bList))
                {
                    if (IdProperty.GetGetMethod().Invoke(building, null).Equals(IdProperty.GetGetMethod().Invoke(tf, null)))
                    {
                        // If the tombstone's Mark is equal or higher, the incoming copy is
                        // dropped. If the incoming copy is newer, the tombstone is queued for
                        // deletion so the record can exist again.
                        if ((long)listType.GetProperty("Mark").GetGetMethod().Invoke(building, null) >=
                              (long)listType.GetProperty("Mark").GetGetMethod().Invoke(tf, null))
                        {
                            bList.Remove(tf);
                        }
                        else
                        {
                            // Tombstones are only collected here, because removedList is still
                            // being enumerated by the outer loop.
                            removedObjects.Add(building);
                        }
                    }
                }
            }
        }

        if (removedObjects.Count != 0)
        {
            foreach (object building in removedObjects)
            {
                // removedList is non-null whenever removedObjects has items, since items are added
                // only inside the TryGetValue branch.
                removedList.Remove(building);
            }
        }

        System.Collections.IList resultList = bList;

        object list = null;
        PropertyInfo markProperty = listType.GetProperty("Mark");

        if (container.TryGetValue(key, out list))
        {
            System.Collections.IList curList = (System.Collections.IList)list;

            // On equal Marks this path takes the incoming copy, unlike the single-record path
            // where the cached copy wins. The replacement goes to the end of curList. Example:
            // with [A, B] cached, a new copy of A gives [B, A].
            foreach (object bObj in bList)
            {
                bool exists = false;
                foreach (object tf in curList)
                {
                    if (IdProperty.GetGetMethod().Invoke(tf, null).Equals(IdProperty.GetGetMethod().Invoke(bObj, null)))
                    {
                        exists = true;

                        // Mark.
                        long tfMark = (long)markProperty.GetGetMethod().Invoke(tf, null);
                        long bMark = (long)markProperty.GetGetMethod().Invoke(bObj, null);
                        if (tfMark <= bMark)
                        {
                            // Changing curList inside its foreach works only because the break
                            // follows right away.
                            curList.Remove(tf);
                            curList.Add(bObj);
                        }

                        break;
                    }
                }

                if (!exists)
                {
                    curList.Add(bObj);
                }
            }
        }
        else
        {
            // The caller's list is stored by reference, so later edits to it by the caller change
            // the cache.
            container.Add(key, bList);
        }

        updateGameSomething(key);

        return resultList;
    }

    /// <summary>
    /// Drops the first cached element with obj's Id_I and then records obj as a tombstone. The
    /// tombstone is added even if no list or no match existed. Later updates with a Mark no higher
    /// than obj's are then ignored. Removing the same record twice adds two tombstones.
    /// </summary>
    public void removePlayerData(string key, object obj)
    {
        if (obj == null)
        {
            return;
        }

        // Remove it from main list.
        object list = null;
        if (container.TryGetValue(key, out list))
        {
            PropertyInfo IdProperty = obj.GetType().GetProperty("Id_I");

            System.Collections.IList familyList = (System.Collections.IList)list;
            foreach (object tf in familyList)
            {
                if (IdProperty.GetGetMethod().Invoke(tf, null).Equals(IdProperty.GetGetMethod().Invoke(obj, null)))
                {
                    // The break right after Remove keeps the foreach from continuing over a
                    // modified list.
                    familyList.Remove(tf);
                    break;
                }
            }


        }

        // Add it to removed list.
        System.Collections.IList removedList = null;
        if (this.removedBuildingList.TryGetValue(key, out removedList))
        {
            removedList.Add(obj);
        }
        else
        {
            // The tombstone list is a List<T> of obj's runtime type, created when the key is first
            // used, the same way the cached lists are.
            System.Type generalList = typeof(List<>);
            System.Type actualList = generalList.MakeGenericType(new System.Type[] { obj.GetType() });
            removedList = (System.Collections.IList)System.Activator.CreateInstance(actualList);

            this.removedBuildingList.Add(key, removedList);
            removedList.Add(obj);
        }

        updateGameSomething(key);
    }

    /// <summary>
    /// Caches a single object under the last dot-separated segment of its full type name, so a type
    /// a.b.Profile is stored under "Profile". This path has no tombstone check and no UI refresh.
    /// It returns either obj or the cached object, if that one's Mark is equal or higher.
    /// </summary>
    public object updatePlayerData(object obj)
    {
        if (obj == null)
        {
            return null;
        }

        object resultObject = obj;

        string typeName = obj.GetType().FullName;
        string[] nameList = typeName.Split('.');

        typeName = nameList[nameList.Length - 1];

        PropertyInfo markProperty = obj.GetType().GetProperty("Mark");
        long mark = (long)markProperty.GetGetMethod().Invoke(obj, null);

        object cached = null;
        if (container.TryGetValue(typeName, out cached))
        {
            long curMark = (long)markProperty.GetGetMethod().Invoke(cached, null);
            if (curMark >= mark)
            {
                // for login, in case of write and read at same time.
                resultObject = cached;
            }
            else
            {
                // A strictly newer Mark replaces the cached object under the same key.
                container[typeName] = obj;
            }
        }
        else
        {
            container.Add(typeName, obj);
        }

        return resultObject;
    }

    /// <summary>
    /// Reads the message's Extension map of key to serialized bytes through reflection and decodes
    /// each entry with MessageUtil.getMessageData. Only DPlayerProfile results are used, and they
    /// are merged into the singleton's cache rather than this instance's container. A message type
    /// without an Extension property makes extension null and throws.
    /// </summary>
    public void checkMessageExtension(Thrift.Protocol.TBase msg)
    {
        PropertyInfo extension = msg.GetType().GetProperty("Extension");
        Dictionary<string, byte[]> exDict = extension.GetGetMethod().Invoke(msg, null) as Dictionary<string, byte[]>;

        if (exDict != null)
        {
            foreach (string key in exDict.Keys)
            {
                Thrift.Protocol.TBase realData = MessageUtil.getMessageData(key, exDict[key]);

                if (realData is DPlayerProfile)
                {
                    DPlayerProfile profile = realData as DPlayerProfile;
                    K0Util.instance.updatePlayerData(profile);
                }
            }
        }
    }

    /// <summary>
    /// Runs after list merges and removals. Robot instances skip all of it. The three hero-related
    /// keys rebuild the Lua sort table, and any key refreshes icon marks when a main UI controller
    /// exists.
    /// </summary>
    private void updateGameSomething(string key)
    {
        if (this.robot)
        {
            return;
        }

        //sort table
        if (key.Equals("HeroList") || key.Equals("HeroBagList") || key.Equals("HeroChipList"))
        {
            LuaUtil.updateSortTable();
        }

        if (UIMainController.Instance != null)
        {
            UIMainController.Instance.updateIconMark(key);
        }
    }

    /// <summary>
    /// Sums FightForce over heroes stationed in buildings. Each building's StayHero maps a position
    /// to a hero id, and empty ids are skipped. Example: one building with heroes of 300 and 450
    /// and another with none gives 750. A hero id listed at two positions is counted twice.
    /// </summary>
    public static int getKingFightForce()
    {
        List<com.model.thrift.game.DBuilding> buildingList = FennoDex.Application.FennoDexApplication.Instance.Variables["BuildingList"] as List<DBuilding>;

        List<com.model.thrift.game.DHero> heroList = FennoDex.Application.FennoDexApplication.Instance.Variables["HeroList"] as List<com.model.thrift.game.DHero>;

        List<com.model.thrift.game.DHero> stayHeros = new List<DHero>();
        foreach (DBuilding building in buildingList)
        {
            Dictionary<int, string> heroIds = building.StayHero;
            foreach (int posId in heroIds.Keys)
            {
                string herId = heroIds[posId];
                if (string.IsNullOrEmpty(herId))
                {
                    continue;
                }

                DHero stayHero = LuaUtil.getValueWithIdFromList(heroList, "Id_I", herId) as DHero;
                stayHeros.Add(stayHero);
            }
        }

        int kingFightForce = 0;
        foreach (DHero hero in stayHeros)
        {
            kingFightForce += hero.FightForce;
        }
        return kingFightForce;
    }


    /// <summary>
    /// Never returns null. If KingSuit is set, the kingdom's own dictionary is returned, so writes
    /// to the result change the kingdom.
    /// </summary>
    public static Dictionary<string, string> getKingSuit(DKingdom king)
    {
        if (king.KingSuit == null)
        {
            return new Dictionary<string, string>();
        }
        return king.KingSuit;
    }

    /// <summary>
    /// Returns true for a null king, for any equip whose suit spec is missing, for equips from more
    /// than one suit, or when the common suit id is "kingSuit-1". It returns false only when every
    /// equip maps to one other suit, or when EquipList is empty. Example: suits [s2, s2, s3] return
    /// true on the third item.
    /// </summary>
    public static bool judgeKingSuitWithKnowKing(DKingdom king)
    {
        if (king == null)
        {
            return true;
        }
        string suitId = string.Empty;
        bool different = false;
        for (int i = 0; i < king.EquipList.Count; i++)
        {
            DEquip dequip = king.EquipList[i];
            IEquip iequip = FennoDexApplication.getSpecItem<IEquip>(dequip.RefId);
            IKingSuit iking = FennoDexApplication.getSpecItem<IKingSuit>(iequip.SuitId);
            if (iking != null)
            {
                if (suitId.Equals(string.Empty))
                {
                    // The first suit found becomes the reference that later equips are compared
                    // against.
                    suitId = iking.Id;
                }
                if ((!suitId.Equals(iking.Id)) || suitId.Equals("kingSuit-1" ))
                {
                    different = true;
                    break;
                }
            }
            else
            {
                different = true;
                break;
            }
        }
        return different;
    }

    /// <summary>
    /// Each KingSuit value is a comma-separated list of piece ids, and a suit counts once it has at
    /// least two. The spec's four KingProperty values go to slots 0, 1, 2 and 4 of a six-slot
    /// array, leaving 3 and 5 at zero. getTitleKingProperty and getKingBattleProperty use the same
    /// layout. Example: "p1,p2" counts and "p1" does not.
    /// </summary>
    public static float[] getKingSuitKingProperty(DKingdom king)
    {
        Dictionary<string, string> kingSuits = getKingSuit(king);
        float[] kingSuitProperty = new float[6];
        foreach (string key in kingSuits.Keys)
        {
            string[] pieceIds = kingSuits[key].Split(new char[] { ',' });
            if (pieceIds.Length >= 2)
            {
                IKingSuit ik = FennoDexApplication.getSpecItem<IKingSuit>(key);
                kingSuitProperty[0] += ik.KingProperty[0];
                kingSuitProperty[1] += ik.KingProperty[1];
                kingSuitProperty[2] += ik.KingProperty[2];
                kingSuitProperty[4] += ik.KingProperty[3];
            }
        }
        return kingSuitProperty;
    }

    /// <summary>
    /// The result length is fixed by the "kingdom-1" spec's ExtendProperty. Each qualifying suit,
    /// with two or more pieces, adds its KingExtend values index by index, so KingExtend must be no
    /// longer than that array.
    /// </summary>
    public static float[] getKingSuitKingExtendProperty(DKingdom king)
    {
        Dictionary<string, string> kingSuits = getKingSuit(king);
        IKingdom ik = FennoDexApplication.getSpecItem<IKingdom>("kingdom-1");
        float[] kingExtend = new float[ik.ExtendProperty.Length];
        for (int i = 0; i < kingExtend.Length; i++)
        {
            kingExtend[i] = 0;
        }
        foreach (string key in kingSuits.Keys)
        {
            string[] pieceIds = kingSuits[key].Split(new char[] { ',' });
            if (pieceIds.Length >= 2)
            {
                IKingSuit kingSuit = FennoDexApplication.getSpecItem<IKingSuit>(key);
                for (int i = 0; i < kingSuit.KingExtend.Length; i++)
                {
                    kingExtend[i] += kingSuit.KingExtend[i];
                }
            }
        }
        return kingExtend;
    }


    /// <summary>
    /// The kingdom is the current home's, taken from HomeController.getKingdom. If the hero belongs
    /// to someone else, it is looked up in EnemyKingList, and a zero array is returned when that
    /// list or entry is missing. Only suits with exactly five pieces add their GiftProperty, unlike
    /// the two-piece threshold for king bonuses. Example: "a,b,c,d,e" counts and "a,b,c,d" does
    /// not. Variables must contain "isFriendHome", or the indexer throws.
    /// </summary>
    public static float[] getKingSuitHeroProperty(DHero hero, IHero heroSpec)
    {
        bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        DKingdom king = HomeController.getKingdom(isFriendHome);
        if (hero.OwnerId_K != king.Id_I)
        {
            if (FennoDexApplication.Instance.Variables.ContainsKey("EnemyKingList"))
            {
                List<com.model.thrift.game.DKingdom> enemyKingList = FennoDexApplication.Instance.Variables["EnemyKingList"] as List<com.model.thrift.game.DKingdom>;
                king = LuaUtil.getValueWithIdFromList(enemyKingList, "Id_I", hero.OwnerId_K) as com.model.thrift.game.DKingdom;
                if (king == null)
                {
                    return new float[heroSpec.BattleProperty.Length];
                }
            }
            else
            {
                return new float[heroSpec.BattleProperty.Length];
            }
        }

        Dictionary<string, string> kingSuits = getKingSuit(king);
        float[] kingSuitProperty = new float[heroSpec.BattleProperty.Length];
        for (int i = 0; i < kingSuitProperty.Length; i++)
        {
            kingSuitProperty[i] = 0;
        }

        foreach (string suitid in kingSuits.Keys)
        {
            string[] pieceIds = kingSuits[suitid].Split(new char[] { ',' });
            if (pieceIds.Length == 5)
            {
                IKingSuit kingSuit = FennoDexApplication.getSpecItem<IKingSuit>(suitid);
                for (int i = 0; i < kingSuit.GiftProperty.Length; i++)
                {
                    kingSuitProperty[i] += kingSuit.GiftProperty[i];
                }
            }
        }
        return kingSuitProperty;
    }

    /// <summary>
    /// Same kingdom selection and five-piece rule as getKingSuitHeroProperty, but it sums
    /// GiftExtend and sizes the result by the hero spec's ExtendProperty.
    /// </summary>
    public static float[] getKingSuitHeroExtendProperty(DHero hero, IHero heroSpec)
    {
        bool isFriendHome = (bool)FennoDexApplication.Instance.Variables["isFriendHome"];
        DKingdom king = HomeController.getKingdom(isFriendHome);
        if (hero.OwnerId_K != king.Id_I)
        {
            if (FennoDexApplication.Instance.Variables.ContainsKey("EnemyKingList"))
            {
                List<com.model.thrift.game.DKingdom> enemyKingList = FennoDexApplication.Instance.Variables["EnemyKingList"] as List<com.model.thrift.game.DKingdom>;
                king = LuaUtil.getValueWithIdFromList(enemyKingList, "Id_I", hero.OwnerId_K) as com.model.thrift.game.DKingdom;
                if (king == null)
                {
                    return new float[heroSpec.ExtendProperty.Length];
                }
            }
            else
            {
                return new float[heroSpec.ExtendProperty.Length];
            }
        }

        Dictionary<string, string> kingSuits = getKingSuit(king);
        float[] kingSuitProperty = new float[heroSpec.ExtendProperty.Length];
        for (int i = 0; i < kingSuitProperty.Length; i++)
        {
            kingSuitProperty[i] = 0;
        }

        foreach (string suitid in kingSuits.Keys)
        {
            string[] pieceIds = kingSuits[suitid].Split(new char[] { ',' });
            if (pieceIds.Length == 5)
            {
                IKingSuit kingSuit = FennoDexApplication.getSpecItem<IKingSuit>(suitid);
                for (int i = 0; i < kingSuit.GiftExtend.Length; i++)
                {
                    kingSuitProperty[i] += kingSuit.GiftExtend[i];
                }
            }
        }
        return kingSuitProperty;
    }
    /// <summary>
    /// Builds six king battle values from all heroes' battle attributes. Slot 0 is the highest hero
    /// slot-0 value times the constant-34 Value, and slot 1 is the highest slot-1 value times
    /// constant-35. Slot 2 is a weighted sum, and slot 4 is a plain sum. Kingdom buffs are then
    /// added and scaled by the suit and title bonuses. Requires "DKingdom" and "HeroList" in
    /// Variables.
    /// </summary>
    public static float[] getKingBattleProperty()
    {
        float[] kingBattleProperty = new float[6];
        DKingdom kingData = FennoDexApplication.Instance.Variables["DKingdom"] as DKingdom;
        List<DHero> heroList = FennoDexApplication.Instance.Variables["HeroList"] as List<DHero>;
        List<float[]> floatList = new List<float[]>();
        float[] titleKingProperty = K0Util.getTitleKingProperty(kingData);

        // With no heroes, only the buffs are used, scaled by the suit bonus alone with no title
        // term.
        if (heroList.Count == 0)
        {
            for (int i = 0; i < 6; i++)
            {
                kingBattleProperty[i] = 0;
            }
            if (kingData != null && kingData.BuffList != null)
            {
                for (int i = 0; i < kingData.BuffList.Count; i++)
                {
                    kingBattleProperty[i] += (float)kingData.BuffList[i] * (1f + K0Util.getKingSuitKingProperty(kingData)[i]);
                }
            }

            return kingBattleProperty;
        }

        foreach (DHero hero in heroList)
        {
            float[] tempList = LuaUtil.getBattleAttributeWithKing(hero, string.Empty);
            floatList.Add(tempList);


        }
	
        // Sorting descending by slot 0 puts the maximum at floatList[0]. Each later sort reorders
        // the same list, so the loop below sees it ordered by slot 2.
        floatList.Sort(delegate(float[] left, float[] right)
        {
            float leftAttack = left[0];
            float rightAttack = right[0];
            return rightAttack.CompareTo(leftAttack);
        }
        );

        IConstant ic1 = FennoDexApplication.getSpecItem<IConstant>("constant-34");
        IConstant ic2 = FennoDexApplication.getSpecItem<IConstant>("constant-35");
        kingBattleProperty[0] = floatList[0][0] * (ic1.Value);

        floatList.Sort(delegate(float[] left, float[] right)
        {
            float leftBlood = left[1];
            float rightBlood = right[1];
            return rightBlood.CompareTo(leftBlood);
        }
        );

        kingBattleProperty[1] = floatList[0][1] * (ic2.Value);

        floatList.Sort(delegate(float[] left, float[] right)
        {
            float leftFireForce = left[2];
            float rightFireForce = right[2];
            return rightFireForce.CompareTo(leftFireForce);
        }
        );

        // Because i <= 25, the 26 strongest slot-2 values are weighted 0.9 and any beyond them
        // 0.6. Example: 28 heroes at 100 each give 26 × 90 + 2 × 60 = 2460.
        for (int i = 0; i < floatList.Count; i++)
        {
            if (i <= 25)
            {
                kingBattleProperty[2] += floatList[i][2] * 0.9f;
            }
            else
            {
                kingBattleProperty[2] += floatList[i][2] * 0.6f;
            }
            kingBattleProperty[4] += floatList[i][4];

        }

        if (kingData != null && kingData.BuffList != null)
        {
            for (int i = 0; i < kingData.BuffList.Count; i++)
            {
                // BuffList index i feeds slot i directly. Example: slot 0 at 1000, buff 50, suit
                // 0.1 and title 0.05 give 1050 × 1.15 = 1207.5. Slots 3 and 5 get values only from
                // buffs.
                kingBattleProperty[i] = (kingBattleProperty[i] + (float)kingData.BuffList[i]) * (1f + K0Util.getKingSuitKingProperty(kingData)[i] + titleKingProperty[i]);
            }
        }
		
        Debug.Log("  0  " + kingBattleProperty[0] + "   1  " + kingBattleProperty[1] + "   2  " + kingBattleProperty[2] + " 4  " + kingBattleProperty[4]);
        return kingBattleProperty;
    }

    /// <summary>
    /// data must be non-null. A set title copies its spec's four KingProperty values into slots 0,
    /// 1, 2 and 4. No title, meaning null or empty, gives six zeros.
    /// </summary>
    public static float[] getTitleKingProperty(DKingdom data)
    {
        if (data.CurTitle != null && data.CurTitle != string.Empty)
        {
            IKingTitle ik = FennoDexApplication.getSpecItem<IKingTitle>(data.CurTitle);
            float[] kingSuitProperty = new float[6];
            kingSuitProperty[0] = ik.KingProperty[0];
            kingSuitProperty[1] = ik.KingProperty[1];
            kingSuitProperty[2] = ik.KingProperty[2];
            kingSuitProperty[4] = ik.KingProperty[3];
            return kingSuitProperty;
        }

        return new float[6];
    }

    /// <summary>
    /// Returns true only when every check passes. The guild must have a current guardian, where the
    /// string "null" also counts as none, and its data must be in Variables. The member must be
    /// deputy or master, and the level must reach the current step's NeedLevel. The current order
    /// must not be the last, which is the spec count minus one. The element's resources and each
    /// computed property must meet their requirements. Example: with 5 evolution specs, order 4
    /// cannot evolve.
    /// </summary>
    public static bool canEvoGuardian()
    {
        DGuild guild = FennoDexApplication.Instance.Variables["DGuild"] as DGuild;
        if (guild.CurGuardianRefId == null || guild.CurGuardianRefId.Equals(string.Empty) || guild.CurGuardianRefId.Equals("null"))
        {
            return false;
        }

        DGuildMember member = FennoDexApplication.Instance.Variables["DGuildMember"] as DGuildMember;
        IGuardian guardian = FennoDexApplication.getSpecItem<IGuardian>(guild.CurGuardianRefId);
        // The evolution spec id is the current order number converted to a string.
        IGuardianEvolution guardianEvol = FennoDexApplication.getSpecItem<IGuardianEvolution>(guild.CurGuardianOrderEtc.ToString());

        int guardianMaxEtc = FennoDexApplication.getAllSpecItem<IGuardianEvolution>().Count;

        DGuardian cur;
        if (FennoDexApplication.Instance.Variables.ContainsKey("GuardianList"))
        {
            System.Collections.IList guardianList = FennoDexApplication.Instance.Variables["GuardianList"] as System.Collections.IList;
            // The guild's GuardianList maps a guardian ref id to the Id_I of the matching entry in
            // the "GuardianList" variable.
            cur = LuaUtil.getValueWithIdFromList(guardianList, "Id_I", guild.GuardianList[guild.CurGuardianRefId]) as DGuardian;
        }
        else if (FennoDexApplication.Instance.Variables.ContainsKey("DGuardian"))
        {
            cur = FennoDexApplication.Instance.Variables["DGuardian"] as DGuardian;
        }
        else
        {
            return false;
        }

        if (member.Rank != (int)FennoDex.Characters.ECampRank.ECampRankDeputy && member.Rank != (int)FennoDex.Characters.ECampRank.ECampRankMaster)
        {
            return false;
        }
        if (guild.CurGuardianLv < guardianEvol.NeedLevel)
        {
            return false;
        }
        if (guild.CurGuardianOrderEtc == guardianMaxEtc - 1)
        {
            return false;
        }
        int[,] needDiamonds = guardianEvol.NeedRes;
        // NeedRes has one row per element, and Element is 1-based, so Element 2 reads row 1. Each
        // column is checked against the same index of CultivateConsume.
        for (int i = 0; i < needDiamonds.GetLength(1); i++)
        {
            int myDiamond = guild.CultivateConsume[i];
            int needDiamond = needDiamonds[guardian.Element - 1, i];
            if (myDiamond < needDiamond)
            {
                return false;
            }
        }

        // Each computed guardian property is compared with NeedProperty at the same index, so both
        // arrays are expected to line up by position.
        int[] curProperty = LuaUtil.guardianProperty(cur, guild);
        for (int i = 0; i < curProperty.Length; i++)
        {
            int myPropery = curProperty[i];
            int needPropery = guardianEvol.NeedProperty[i];
            if (myPropery < needPropery)
            {
                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// 加密
    /// </summary>
    /// <param name="pToEncrypt">明文</param>
    /// <param name="sKey">密钥</param>
    public static string Encrypt(string pToEncrypt, string sKey)
    {
        // Encrypts UTF-8 text with DES, using the ASCII bytes of sKey as both key and IV, and
        // returns Base64. sKey must give exactly 8 bytes, or setting Key throws. The provider's
        // default CBC mode and PKCS7 padding apply. Example: 5 characters of text pad to one
        // 8-byte block, which is 12 Base64 characters.
        using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
        {
            byte[] inputByteArray = Encoding.UTF8.GetBytes(pToEncrypt);
            des.Key = Encoding.ASCII.GetBytes(sKey);
            des.IV = Encoding.ASCII.GetBytes(sKey);
            MemoryStream ms = new MemoryStream();
            using (CryptoStream cs = new CryptoStream(ms, des.CreateEncryptor(), CryptoStreamMode.Write))
            {
                cs.Write(inputByteArray, 0, inputByteArray.Length);
                // FlushFinalBlock writes the padded last block. ms.ToArray still works after the
                // CryptoStream has closed the MemoryStream.
                cs.FlushFinalBlock();
                cs.Close();
            }
            string str = Convert.ToBase64String(ms.ToArray());
            ms.Close();
            return str;
        }
    }

	/// <summary>
	/// 解密
	/// </summary>
	/// <param name="pToDecrypt">密文</param>
	/// <param name="sKey">密钥</param>
	public static string DESDecrypt(string pToDecrypt, string sKey)  
	{  
		// Reverses Encrypt: decodes the Base64, decrypts with the same key-and-IV rule, and reads
		// the bytes as UTF-8. Invalid Base64 throws FormatException. A wrong key or corrupted data
		// throws a CryptographicException at FlushFinalBlock when the padding does not check out.
		byte[] inputByteArray = Convert.FromBase64String(pToDecrypt);  
		using (DESCryptoServiceProvider des = new DESCryptoServiceProvider())
		{  
			des.Key = Encoding.ASCII.GetBytes(sKey);  
			des.IV = Encoding.ASCII.GetBytes(sKey);  
			MemoryStream ms = new MemoryStream();  
			using (CryptoStream cs = new CryptoStream(ms, des.CreateDecryptor(), CryptoStreamMode.Write))  
			{  
				cs.Write(inputByteArray, 0, inputByteArray.Length);  
				cs.FlushFinalBlock();  
				cs.Close();  
			}  
			string str = Encoding.UTF8.GetString(ms.ToArray());  
			ms.Close();  
			return str;  
		}  
	}

    /// <summary>
    /// Merges an award bundle into the singleton's cache. Each non-null list goes through
    /// updatePlayerDataList under its key, and BagHeroList is stored under "HeroBagList". The two
    /// profiles are cached by type name. Each list call refreshes the UI separately, and the hero
    /// chip and hero bag keys also rebuild the sort table.
    /// </summary>
    public static void updateAward(com.fennodex.framework.message.common.AwardWrapper ad)
    {
        if (ad == null)
        {
            return;
        }
        if (ad.EquipChipList != null)
        {
            K0Util.instance.updatePlayerDataList("EquipChipList", ad.EquipChipList);
        }
        if (ad.EquipList != null)
        {
            K0Util.instance.updatePlayerDataList("EquipList", ad.EquipList);
        }
        if (ad.GemList != null)
        {
            K0Util.instance.updatePlayerDataList("GemList", ad.GemList);
        }
        if (ad.MedicaList != null)
        {
            K0Util.instance.updatePlayerDataList("MedicaList", ad.MedicaList);
        }
        if (ad.PropList != null)
        {
            K0Util.instance.updatePlayerDataList("PropList", ad.PropList);
        }
        if (ad.HeroChipList != null)
        {
            K0Util.instance.updatePlayerDataList("HeroChipList", ad.HeroChipList);
        }

        if (ad.BagHeroList != null)
        {
            K0Util.instance.updatePlayerDataList("HeroBagList", ad.BagHeroList);
        }
        if (ad.FoodList != null)
        {
            K0Util.instance.updatePlayerDataList("FoodList", ad.FoodList);
        }
        if (ad.BagProfile != null)
        {
            K0Util.instance.updatePlayerData(ad.BagProfile);
        }
        if (ad.PlayerProfile != null)
        {
            K0Util.instance.updatePlayerData(ad.PlayerProfile);
        }
    }
}
