/*
 * Holds one player's profile as 74 numbered fields and converts it to and from a Thrift protocol
 * stream. The public properties store each value and raise a matching flag in the shared __isset
 * struct, and the constructor pre-sets thirteen fields together with their flags. Read walks the
 * incoming field headers in whatever order they arrive and routes each one by its numeric ID
 * through those same setters, so every decoded field is also marked as set. Write goes the other
 * way, emitting only flagged fields (and, for reference types, only non-null ones) in ascending ID
 * order, closed by a stop marker. ToString dumps every property whether flagged or not.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.model.thrift.game
{
    /// <summary>
    /// 玩家的对象
    /// </summary>
    [Serializable]
    public class DPlayerProfile : TBase
    {
        /// <summary>
        /// Backing store for field 1. Every field from here to the end of this list pairs with a
        /// same-named flag in Isset and a property whose setter raises that flag; Read and Write
        /// reach the fields only through those properties.
        /// </summary>
        private string _id_I;
        private string _nickName_K;
        private int _level_K;
        private double _curExp;
        /// <summary>
        /// Ordered list of 64-bit integers sent as field 5. It stays null until a setter or Read
        /// assigns it, and Write skips it while it is null even if its flag is raised.
        /// </summary>
        private List<long> _curRes;
        private int _vipLevel_K;
        private long _pvpRes;
        private long _kingdomRes;
        private long _guildRes;
        private long _heroRes;
        private List<string> _cityList;
        private long _registerTime;
        private string _registerNum_K;
        private long _lastLoginTime;
        private int _notLoginDay;
        private int _totalLoginDays;
        private int _continuedLoginDays;
        private int _maxContinuedLoginDays;
        /// <summary>
        /// One of the thirteen fields the constructor starts at a default (0) with its flag already
        /// raised, so it is written on the wire even if nothing ever assigns it.
        /// </summary>
        private long _mark;
        /// <summary>
        /// Nested struct list for field 20. Each DTask element encodes and decodes itself through
        /// its own Read and Write, called from this class's loops.
        /// </summary>
        private List<DTask> _taskList;
        /// <summary>
        /// Map from 32-bit integer keys to strings, sent as field 21. Because Read fills it with
        /// the indexer, a repeated key in the incoming map keeps only the last value.
        /// </summary>
        private Dictionary<int, string> _levelRecord;
        private int _newbRecord;
        private double _curPower;
        /// <summary>
        /// Integer-to-integer map for field 24, filled and written the same way as the other two
        /// maps in this class.
        /// </summary>
        private Dictionary<int, int> _sevenDaySignInRecord;
        private long _addPowerTime;
        /// <summary>
        /// This name starts with a capital C, unlike its neighbours. The flag is __isset.Cooldown
        /// and the wire name is "Cooldown", so all three spellings have to stay in step if it is
        /// renamed.
        /// </summary>
        private long _Cooldown;
        private List<string> _mailList;
        private string _guildId;
        private int _applyGuildNum;
        private long _quitGuildTime;
        private string _oldGuild;
        private int _dungeonTaskNum;
        private bool _touchTask;
        private List<string> _levelRecordList;
        private int _dungeonOpenNum;
        private int _buildingNum;
        private int _slotNum;
        private List<string> _mainTaskList;
        private List<string> _dailyTaskList;
        private List<string> _activeTaskList;
        private int _vitalityNum;
        private int _summonByDiamonNum;
        private int _levelAcrossNum;
        private bool _taxReceive;
        private int _diamondHero;
        private int _curSkillPoint;
        private long _addSkillPointTime;
        private long _timeStamp;
        private int _heroNumAll;
        private string _shopId;
        private List<string> _battleTeam;
        private int _skyChallengeTimes;
        private List<string> _orderList;
        private double _hotelAmendOdd;
        private int _harvestNum;
        private int _harvestState;
        private bool _firstCharge;
        private List<int> _signInList;
        private int _signInNum;
        private int _siginInMonth;
        private List<int> _attendance;
        private bool _buyGrowhPlan;
        private long _systemMailNum;
        private int _rankHightest;
        private int _haveSignIn;
        private List<string> _kingBattleTeam;
        private List<string> _haveCodeList;
        /// <summary>
        /// List of nested DHero structs for field 68, handled like TaskList: each element reads and
        /// writes itself.
        /// </summary>
        private List<DHero> _soulBoxHeroList;
        private long _soulBoxTime;
        private long _soulBoxTimes;
        private int _drawPrizeTimes;
        /// <summary>
        /// Integer-to-integer map for field 72, read with the indexer so a duplicate key keeps the
        /// last value.
        /// </summary>
        private Dictionary<int, int> _drawPrizeMap;
        private int _beWorshipNum;
        private List<string> _betOnList;

        /// <summary>
        /// Public and mutable, so callers can clear a flag by hand to keep Write from emitting a
        /// field whose value is still stored. Clearing a flag does not reset the value, and
        /// ToString still prints it.
        /// </summary>
        public Isset __isset;
        /// <summary>
        /// One bool per field, all false by default. The flag is true once the constructor, a
        /// setter, or Read has assigned that field. Because the struct is a value type embedded in
        /// the object, copying __isset out gives a snapshot that does not track later changes.
        /// </summary>
        [Serializable]
        public struct Isset {
            /// <summary>
            /// Flags follow the field order. Each flag name is the field name without its leading
            /// underscore, including the odd spellings, and Write tests exactly these names.
            /// </summary>
            public bool id_I;
            public bool nickName_K;
            public bool level_K;
            public bool curExp;
            public bool curRes;
            public bool vipLevel_K;
            public bool pvpRes;
            public bool kingdomRes;
            public bool guildRes;
            public bool heroRes;
            public bool cityList;
            public bool registerTime;
            public bool registerNum_K;
            public bool lastLoginTime;
            public bool notLoginDay;
            public bool totalLoginDays;
            public bool continuedLoginDays;
            public bool maxContinuedLoginDays;
            public bool mark;
            public bool taskList;
            public bool levelRecord;
            public bool newbRecord;
            public bool curPower;
            public bool sevenDaySignInRecord;
            public bool addPowerTime;
            public bool Cooldown;
            public bool mailList;
            public bool guildId;
            public bool applyGuildNum;
            public bool quitGuildTime;
            public bool oldGuild;
            public bool dungeonTaskNum;
            public bool touchTask;
            public bool levelRecordList;
            public bool dungeonOpenNum;
            public bool buildingNum;
            public bool slotNum;
            public bool mainTaskList;
            public bool dailyTaskList;
            public bool activeTaskList;
            public bool vitalityNum;
            public bool summonByDiamonNum;
            public bool levelAcrossNum;
            public bool taxReceive;
            public bool diamondHero;
            public bool curSkillPoint;
            public bool addSkillPointTime;
            public bool timeStamp;
            public bool heroNumAll;
            public bool shopId;
            public bool battleTeam;
            public bool skyChallengeTimes;
            public bool orderList;
            public bool hotelAmendOdd;
            public bool harvestNum;
            public bool harvestState;
            public bool firstCharge;
            public bool signInList;
            public bool signInNum;
            public bool siginInMonth;
            public bool attendance;
            public bool buyGrowhPlan;
            public bool systemMailNum;
            public bool rankHightest;
            public bool haveSignIn;
            public bool kingBattleTeam;
            public bool haveCodeList;
            public bool soulBoxHeroList;
            public bool soulBoxTime;
            public bool soulBoxTimes;
            public bool drawPrizeTimes;
            public bool drawPrizeMap;
            public bool beWorshipNum;
            public bool betOnList;
        }

        /// <summary>
        /// Sets thirteen defaults and raises their flags. As a result, a freshly built profile with
        /// no other assignments still writes those thirteen fields. For example, assigning only
        /// Id_I and then calling Write emits fourteen fields: ID 1 plus these defaults.
        /// </summary>
        public DPlayerProfile() {
            // Level starts at 1 rather than 0. Read keeps this value when field 3 is absent or
            // arrives with a type other than I32.
            this._level_K = 1;
            this.__isset.level_K = true;
            // Writes the field directly instead of going through the property, so the flag has to
            // be raised by hand on the next line. That same pattern repeats for each default
            // below.
            this._curExp = 0;
            this.__isset.curExp = true;
            this._vipLevel_K = 0;
            this.__isset.vipLevel_K = true;
            this._mark = 0;
            this.__isset.mark = true;
            // Field 22 also defaults to 1; the other defaulted fields here start at 0.
            this._newbRecord = 1;
            this.__isset.newbRecord = true;
            // The zero defaults that follow look like the language's own default values. They
            // differ from untouched fields only because their flags are now true, which makes
            // Write send an explicit 0.
            this._dungeonTaskNum = 0;
            this.__isset.dungeonTaskNum = true;
            this._dungeonOpenNum = 0;
            this.__isset.dungeonOpenNum = true;
            this._buildingNum = 0;
            this.__isset.buildingNum = true;
            this._slotNum = 0;
            this.__isset.slotNum = true;
            this._vitalityNum = 0;
            this.__isset.vitalityNum = true;
            this._summonByDiamonNum = 0;
            this.__isset.summonByDiamonNum = true;
            this._levelAcrossNum = 0;
            this.__isset.levelAcrossNum = true;
            this._skyChallengeTimes = 0;
            this.__isset.skyChallengeTimes = true;
        }

        /// <summary>
        /// Reference-typed properties like this one allow null. Assigning null still raises the
        /// flag, but Write's null check then drops the field, so a null and an unset string look
        /// the same on the wire.
        /// </summary>
        public string Id_I {
            get {
                return _id_I;
            }
            // The flag is raised before the value is stored, and no check is made against the old
            // value. Assigning the same value again still marks the field as set.
            set {
                this.__isset.id_I = true;
                this._id_I = value;
            }
        }

        public string NickName_K {
            get {
                return _nickName_K;
            }
            set {
                this.__isset.nickName_K = true;
                this._nickName_K = value;
            }
        }

        /// <summary>
        /// For value-typed properties, the flag alone decides whether Write emits the field. Once
        /// set, even 0 is sent; for example, Level_K = 0 goes out as an explicit 0.
        /// </summary>
        public int Level_K {
            get {
                return _level_K;
            }
            set {
                this.__isset.level_K = true;
                this._level_K = value;
            }
        }

        public double CurExp {
            get {
                return _curExp;
            }
            set {
                this.__isset.curExp = true;
                this._curExp = value;
            }
        }

        /// <summary>
        /// The getter hands out the stored list itself, not a copy. Adding items through it changes
        /// what Write sends without touching the flag, which only the setter raises.
        /// </summary>
        public List<long> CurRes {
            get {
                return _curRes;
            }
            set {
                this.__isset.curRes = true;
                this._curRes = value;
            }
        }

        public int VipLevel_K {
            get {
                return _vipLevel_K;
            }
            set {
                this.__isset.vipLevel_K = true;
                this._vipLevel_K = value;
            }
        }

        public long PvpRes {
            get {
                return _pvpRes;
            }
            set {
                this.__isset.pvpRes = true;
                this._pvpRes = value;
            }
        }

        public long KingdomRes {
            get {
                return _kingdomRes;
            }
            set {
                this.__isset.kingdomRes = true;
                this._kingdomRes = value;
            }
        }

        public long GuildRes {
            get {
                return _guildRes;
            }
            set {
                this.__isset.guildRes = true;
                this._guildRes = value;
            }
        }

        public long HeroRes {
            get {
                return _heroRes;
            }
            set {
                this.__isset.heroRes = true;
                this._heroRes = value;
            }
        }

        public List<string> CityList {
            get {
                return _cityList;
            }
            set {
                this.__isset.cityList = true;
                this._cityList = value;
            }
        }

        public long RegisterTime {
            get {
                return _registerTime;
            }
            set {
                this.__isset.registerTime = true;
                this._registerTime = value;
            }
        }

        public string RegisterNum_K {
            get {
                return _registerNum_K;
            }
            set {
                this.__isset.registerNum_K = true;
                this._registerNum_K = value;
            }
        }

        public long LastLoginTime {
            get {
                return _lastLoginTime;
            }
            set {
                this.__isset.lastLoginTime = true;
                this._lastLoginTime = value;
            }
        }

        public int NotLoginDay {
            get {
                return _notLoginDay;
            }
            set {
                this.__isset.notLoginDay = true;
                this._notLoginDay = value;
            }
        }

        public int TotalLoginDays {
            get {
                return _totalLoginDays;
            }
            set {
                this.__isset.totalLoginDays = true;
                this._totalLoginDays = value;
            }
        }

        public int ContinuedLoginDays {
            get {
                return _continuedLoginDays;
            }
            set {
                this.__isset.continuedLoginDays = true;
                this._continuedLoginDays = value;
            }
        }

        public int MaxContinuedLoginDays {
            get {
                return _maxContinuedLoginDays;
            }
            set {
                this.__isset.maxContinuedLoginDays = true;
                this._maxContinuedLoginDays = value;
            }
        }

        public long Mark {
            get {
                return _mark;
            }
            set {
                this.__isset.mark = true;
                this._mark = value;
            }
        }

        /// <summary>
        /// Reads and writes field 20. A list taken from here and changed element by element is
        /// serialized in its current state at the next Write call.
        /// </summary>
        public List<DTask> TaskList {
            get {
                return _taskList;
            }
            set {
                this.__isset.taskList = true;
                this._taskList = value;
            }
        }

        /// <summary>
        /// The dictionary is exposed directly. Its enumeration order becomes the order of pairs on
        /// the wire when Write iterates its Keys.
        /// </summary>
        public Dictionary<int, string> LevelRecord {
            get {
                return _levelRecord;
            }
            set {
                this.__isset.levelRecord = true;
                this._levelRecord = value;
            }
        }

        public int NewbRecord {
            get {
                return _newbRecord;
            }
            set {
                this.__isset.newbRecord = true;
                this._newbRecord = value;
            }
        }

        public double CurPower {
            get {
                return _curPower;
            }
            set {
                this.__isset.curPower = true;
                this._curPower = value;
            }
        }

        public Dictionary<int, int> SevenDaySignInRecord {
            get {
                return _sevenDaySignInRecord;
            }
            set {
                this.__isset.sevenDaySignInRecord = true;
                this._sevenDaySignInRecord = value;
            }
        }

        public long AddPowerTime {
            get {
                return _addPowerTime;
            }
            set {
                this.__isset.addPowerTime = true;
                this._addPowerTime = value;
            }
        }

        /// <summary>
        /// The property, flag and backing field all use the capital C spelling described at the
        /// field declaration.
        /// </summary>
        public long Cooldown {
            get {
                return _Cooldown;
            }
            set {
                this.__isset.Cooldown = true;
                this._Cooldown = value;
            }
        }

        public List<string> MailList {
            get {
                return _mailList;
            }
            set {
                this.__isset.mailList = true;
                this._mailList = value;
            }
        }

        /// <summary>
        /// A string field like Id_I. Read sets it only when field 28 arrives as a String, so a
        /// profile reused for a second Read keeps the earlier GuildId if the new stream lacks field
        /// 28.
        /// </summary>
        public string GuildId {
            get {
                return _guildId;
            }
            set {
                this.__isset.guildId = true;
                this._guildId = value;
            }
        }

        public int ApplyGuildNum {
            get {
                return _applyGuildNum;
            }
            set {
                this.__isset.applyGuildNum = true;
                this._applyGuildNum = value;
            }
        }

        public long QuitGuildTime {
            get {
                return _quitGuildTime;
            }
            set {
                this.__isset.quitGuildTime = true;
                this._quitGuildTime = value;
            }
        }

        public string OldGuild {
            get {
                return _oldGuild;
            }
            set {
                this.__isset.oldGuild = true;
                this._oldGuild = value;
            }
        }

        public int DungeonTaskNum {
            get {
                return _dungeonTaskNum;
            }
            set {
                this.__isset.dungeonTaskNum = true;
                this._dungeonTaskNum = value;
            }
        }

        public bool TouchTask {
            get {
                return _touchTask;
            }
            set {
                this.__isset.touchTask = true;
                this._touchTask = value;
            }
        }

        public List<string> LevelRecordList {
            get {
                return _levelRecordList;
            }
            set {
                this.__isset.levelRecordList = true;
                this._levelRecordList = value;
            }
        }

        public int DungeonOpenNum {
            get {
                return _dungeonOpenNum;
            }
            set {
                this.__isset.dungeonOpenNum = true;
                this._dungeonOpenNum = value;
            }
        }

        public int BuildingNum {
            get {
                return _buildingNum;
            }
            set {
                this.__isset.buildingNum = true;
                this._buildingNum = value;
            }
        }

        public int SlotNum {
            get {
                return _slotNum;
            }
            set {
                this.__isset.slotNum = true;
                this._slotNum = value;
            }
        }

        public List<string> MainTaskList {
            get {
                return _mainTaskList;
            }
            set {
                this.__isset.mainTaskList = true;
                this._mainTaskList = value;
            }
        }

        public List<string> DailyTaskList {
            get {
                return _dailyTaskList;
            }
            set {
                this.__isset.dailyTaskList = true;
                this._dailyTaskList = value;
            }
        }

        public List<string> ActiveTaskList {
            get {
                return _activeTaskList;
            }
            set {
                this.__isset.activeTaskList = true;
                this._activeTaskList = value;
            }
        }

        public int VitalityNum {
            get {
                return _vitalityNum;
            }
            set {
                this.__isset.vitalityNum = true;
                this._vitalityNum = value;
            }
        }

        public int SummonByDiamonNum {
            get {
                return _summonByDiamonNum;
            }
            set {
                this.__isset.summonByDiamonNum = true;
                this._summonByDiamonNum = value;
            }
        }

        public int LevelAcrossNum {
            get {
                return _levelAcrossNum;
            }
            set {
                this.__isset.levelAcrossNum = true;
                this._levelAcrossNum = value;
            }
        }

        public bool TaxReceive {
            get {
                return _taxReceive;
            }
            set {
                this.__isset.taxReceive = true;
                this._taxReceive = value;
            }
        }

        public int DiamondHero {
            get {
                return _diamondHero;
            }
            set {
                this.__isset.diamondHero = true;
                this._diamondHero = value;
            }
        }

        public int CurSkillPoint {
            get {
                return _curSkillPoint;
            }
            set {
                this.__isset.curSkillPoint = true;
                this._curSkillPoint = value;
            }
        }

        public long AddSkillPointTime {
            get {
                return _addSkillPointTime;
            }
            set {
                this.__isset.addSkillPointTime = true;
                this._addSkillPointTime = value;
            }
        }

        public long TimeStamp {
            get {
                return _timeStamp;
            }
            set {
                this.__isset.timeStamp = true;
                this._timeStamp = value;
            }
        }

        public int HeroNumAll {
            get {
                return _heroNumAll;
            }
            set {
                this.__isset.heroNumAll = true;
                this._heroNumAll = value;
            }
        }

        public string ShopId {
            get {
                return _shopId;
            }
            set {
                this.__isset.shopId = true;
                this._shopId = value;
            }
        }

        public List<string> BattleTeam {
            get {
                return _battleTeam;
            }
            set {
                this.__isset.battleTeam = true;
                this._battleTeam = value;
            }
        }

        public int SkyChallengeTimes {
            get {
                return _skyChallengeTimes;
            }
            set {
                this.__isset.skyChallengeTimes = true;
                this._skyChallengeTimes = value;
            }
        }

        public List<string> OrderList {
            get {
                return _orderList;
            }
            set {
                this.__isset.orderList = true;
                this._orderList = value;
            }
        }

        public double HotelAmendOdd {
            get {
                return _hotelAmendOdd;
            }
            set {
                this.__isset.hotelAmendOdd = true;
                this._hotelAmendOdd = value;
            }
        }

        public int HarvestNum {
            get {
                return _harvestNum;
            }
            set {
                this.__isset.harvestNum = true;
                this._harvestNum = value;
            }
        }

        public int HarvestState {
            get {
                return _harvestState;
            }
            set {
                this.__isset.harvestState = true;
                this._harvestState = value;
            }
        }

        public bool FirstCharge {
            get {
                return _firstCharge;
            }
            set {
                this.__isset.firstCharge = true;
                this._firstCharge = value;
            }
        }

        public List<int> SignInList {
            get {
                return _signInList;
            }
            set {
                this.__isset.signInList = true;
                this._signInList = value;
            }
        }

        public int SignInNum {
            get {
                return _signInNum;
            }
            set {
                this.__isset.signInNum = true;
                this._signInNum = value;
            }
        }

        public int SiginInMonth {
            get {
                return _siginInMonth;
            }
            set {
                this.__isset.siginInMonth = true;
                this._siginInMonth = value;
            }
        }

        public List<int> Attendance {
            get {
                return _attendance;
            }
            set {
                this.__isset.attendance = true;
                this._attendance = value;
            }
        }

        public bool BuyGrowhPlan {
            get {
                return _buyGrowhPlan;
            }
            set {
                this.__isset.buyGrowhPlan = true;
                this._buyGrowhPlan = value;
            }
        }

        public long SystemMailNum {
            get {
                return _systemMailNum;
            }
            set {
                this.__isset.systemMailNum = true;
                this._systemMailNum = value;
            }
        }

        public int RankHightest {
            get {
                return _rankHightest;
            }
            set {
                this.__isset.rankHightest = true;
                this._rankHightest = value;
            }
        }

        public int HaveSignIn {
            get {
                return _haveSignIn;
            }
            set {
                this.__isset.haveSignIn = true;
                this._haveSignIn = value;
            }
        }

        public List<string> KingBattleTeam {
            get {
                return _kingBattleTeam;
            }
            set {
                this.__isset.kingBattleTeam = true;
                this._kingBattleTeam = value;
            }
        }

        public List<string> HaveCodeList {
            get {
                return _haveCodeList;
            }
            set {
                this.__isset.haveCodeList = true;
                this._haveCodeList = value;
            }
        }

        /// <summary>
        /// Exposes the DHero list for field 68. An element replaced through this list must be a
        /// non-null DHero, because Write calls Write on each element directly.
        /// </summary>
        public List<DHero> SoulBoxHeroList {
            get {
                return _soulBoxHeroList;
            }
            set {
                this.__isset.soulBoxHeroList = true;
                this._soulBoxHeroList = value;
            }
        }

        public long SoulBoxTime {
            get {
                return _soulBoxTime;
            }
            set {
                this.__isset.soulBoxTime = true;
                this._soulBoxTime = value;
            }
        }

        public long SoulBoxTimes {
            get {
                return _soulBoxTimes;
            }
            set {
                this.__isset.soulBoxTimes = true;
                this._soulBoxTimes = value;
            }
        }

        public int DrawPrizeTimes {
            get {
                return _drawPrizeTimes;
            }
            set {
                this.__isset.drawPrizeTimes = true;
                this._drawPrizeTimes = value;
            }
        }

        public Dictionary<int, int> DrawPrizeMap {
            get {
                return _drawPrizeMap;
            }
            set {
                this.__isset.drawPrizeMap = true;
                this._drawPrizeMap = value;
            }
        }

        public int BeWorshipNum {
            get {
                return _beWorshipNum;
            }
            set {
                this.__isset.beWorshipNum = true;
                this._beWorshipNum = value;
            }
        }

        /// <summary>
        /// Last property, for field 74, the highest ID both Read and Write handle.
        /// </summary>
        public List<string> BetOnList {
            get {
                return _betOnList;
            }
            set {
                this.__isset.betOnList = true;
                this._betOnList = value;
            }
        }


        /// <summary>
        /// Fills this object from the protocol by consuming one struct: field headers are read
        /// until the stop marker. Fields absent from the stream keep whatever this object already
        /// held, such as the constructor defaults or values from an earlier Read. Fields can arrive
        /// in any order; if an ID repeats, the later occurrence replaces the earlier one. Decoded
        /// values go through the property setters, so their isset flags end up true.
        /// </summary>
        public void Read (TProtocol iprot)
        {
            // Must pair with ReadStructEnd at the bottom so the protocol's nesting state stays
            // balanced. That matters when this struct sits inside another one.
            iprot.ReadStructBegin();
            // Runs once per field present in the stream. The loop ends only at the Stop header,
            // which Write emits as its last field.
            while (true)
            {
                // The header carries the field's numeric ID and wire type. The name is not used
                // for dispatch, so only the ID and type decide which property is filled.
                TField field = iprot.ReadFieldBegin();
                // A Stop header has no field body, so the loop exits before the switch and before
                // ReadFieldEnd.
                if (field.Type == TType.Stop) { 
                    break;
                }
                // Each case is tied to one fixed ID, 1 through 74. The IDs here must match those
                // used in Write and by whoever produced the bytes; renumbering breaks decoding of
                // data encoded under the old numbers.
                switch (field.ID)
                {
                    // Field 1. Every case checks the wire type first and decodes only on an exact
                    // match with the expected type.
                    case 1:
                        // If a peer sends field 1 as some other type, the value is not converted.
                        // It is skipped and Id_I keeps its prior value.
                        if (field.Type == TType.String) {
                            Id_I = iprot.ReadString();
                        } else { 
                            // Skip consumes a whole value of the given wire type, including nested
                            // containers. This keeps the stream aligned for the next header even
                            // when this object cannot use the value.
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.String) {
                            NickName_K = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 3:
                        if (field.Type == TType.I32) {
                            Level_K = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 4:
                        if (field.Type == TType.Double) {
                            CurExp = iprot.ReadDouble();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Field 5 is a list of 64-bit integers. For example, a list header with count
                    // 3 followed by 5, 7 and 9 yields CurRes = [5, 7, 9].
                    case 5:
                        if (field.Type == TType.List) {
                            {
                                // A fresh list replaces any existing one through the setter, so a
                                // second Read never appends to the old contents, and callers
                                // holding the old list reference keep seeing the old data.
                                CurRes = new List<long>();
                                // The header supplies the element count that bounds the loop.
                                // Elements are decoded as 64-bit integers based on the field's
                                // List type; the element type inside the header is not compared.
                                TList _list0 = iprot.ReadListBegin();
                                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                                {
                                    // Each element is read into a local before being added, so one
                                    // loop pass consumes exactly one element from the stream.
                                    long _elem2 = 0;
                                    _elem2 = iprot.ReadI64();
                                    CurRes.Add(_elem2);
                                }
                                // Closes the list so the protocol is positioned at the end of
                                // field 5, ready for ReadFieldEnd.
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 6:
                        if (field.Type == TType.I32) {
                            VipLevel_K = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 7:
                        if (field.Type == TType.I64) {
                            PvpRes = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 8:
                        if (field.Type == TType.I64) {
                            KingdomRes = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 9:
                        if (field.Type == TType.I64) {
                            GuildRes = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 10:
                        if (field.Type == TType.I64) {
                            HeroRes = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 11:
                        if (field.Type == TType.List) {
                            {
                                CityList = new List<string>();
                                TList _list3 = iprot.ReadListBegin();
                                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                                {
                                    string _elem5 = null;
                                    _elem5 = iprot.ReadString();
                                    CityList.Add(_elem5);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 12:
                        if (field.Type == TType.I64) {
                            RegisterTime = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 13:
                        if (field.Type == TType.String) {
                            RegisterNum_K = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 14:
                        if (field.Type == TType.I64) {
                            LastLoginTime = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 15:
                        if (field.Type == TType.I32) {
                            NotLoginDay = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 16:
                        if (field.Type == TType.I32) {
                            TotalLoginDays = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 17:
                        if (field.Type == TType.I32) {
                            ContinuedLoginDays = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 18:
                        if (field.Type == TType.I32) {
                            MaxContinuedLoginDays = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 19:
                        if (field.Type == TType.I64) {
                            Mark = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Field 20 holds a list of nested structs. Each element is decoded by
                    // delegating to DTask.Read, which consumes that element's own struct framing
                    // and stop marker.
                    case 20:
                        if (field.Type == TType.List) {
                            {
                                TaskList = new List<DTask>();
                                TList _list6 = iprot.ReadListBegin();
                                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                                {
                                    // A new DTask is created for each element, so elements in the
                                    // resulting list share no state with one another.
                                    DTask _elem8 = new DTask();
                                    _elem8 = new DTask();
                                    // Hands the same protocol to the nested reader. When it
                                    // returns, the stream is positioned at the next element or at
                                    // the list end.
                                    _elem8.Read(iprot);
                                    TaskList.Add(_elem8);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Field 21 is a map. It is rebuilt from scratch like the lists, and its
                    // entries are stored by key.
                    case 21:
                        if (field.Type == TType.Map) {
                            {
                                LevelRecord = new Dictionary<int, string>();
                                // The map header gives the pair count. Each pass reads one key and
                                // then one value, in that order, matching how Write emits them.
                                TMap _map9 = iprot.ReadMapBegin();
                                for( int _i10 = 0; _i10 < _map9.Count; ++_i10)
                                {
                                    int _key11 = 0;
                                    string _val12 = null;
                                    _key11 = iprot.ReadI32();
                                    _val12 = iprot.ReadString();
                                    // The indexer overwrites instead of throwing on a repeated
                                    // key. For example, pairs (3,"a") then (3,"b") leave
                                    // LevelRecord[3] = "b" and a count of 1, even though the
                                    // header said 2.
                                    LevelRecord[_key11] = _val12;
                                }
                                iprot.ReadMapEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 22:
                        if (field.Type == TType.I32) {
                            NewbRecord = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 23:
                        if (field.Type == TType.Double) {
                            CurPower = iprot.ReadDouble();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 24:
                        // Field 24 follows the same map pattern with integer values. A repeated
                        // key again keeps the last value.
                        if (field.Type == TType.Map) {
                            {
                                SevenDaySignInRecord = new Dictionary<int, int>();
                                TMap _map13 = iprot.ReadMapBegin();
                                for( int _i14 = 0; _i14 < _map13.Count; ++_i14)
                                {
                                    int _key15 = 0;
                                    int _val16 = 0;
                                    _key15 = iprot.ReadI32();
                                    _val16 = iprot.ReadI32();
                                    SevenDaySignInRecord[_key15] = _val16;
                                }
                                iprot.ReadMapEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 25:
                        if (field.Type == TType.I64) {
                            AddPowerTime = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Field 26 feeds the capital-C Cooldown property. As with every 64-bit scalar
                    // here, an I32 header for this ID is skipped rather than widened.
                    case 26:
                        if (field.Type == TType.I64) {
                            Cooldown = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 27:
                        if (field.Type == TType.List) {
                            {
                                MailList = new List<string>();
                                TList _list17 = iprot.ReadListBegin();
                                for( int _i18 = 0; _i18 < _list17.Count; ++_i18)
                                {
                                    string _elem19 = null;
                                    _elem19 = iprot.ReadString();
                                    MailList.Add(_elem19);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 28:
                        if (field.Type == TType.String) {
                            GuildId = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 29:
                        if (field.Type == TType.I32) {
                            ApplyGuildNum = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 30:
                        if (field.Type == TType.I64) {
                            QuitGuildTime = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 31:
                        if (field.Type == TType.String) {
                            OldGuild = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 32:
                        if (field.Type == TType.I32) {
                            DungeonTaskNum = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 33:
                        // Boolean fields such as 33 require a Bool header. A peer sending 0 or 1
                        // as an integer gets skipped, and the constructor leaves TouchTask false
                        // with its flag unset.
                        if (field.Type == TType.Bool) {
                            TouchTask = iprot.ReadBool();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 34:
                        if (field.Type == TType.List) {
                            {
                                LevelRecordList = new List<string>();
                                TList _list20 = iprot.ReadListBegin();
                                for( int _i21 = 0; _i21 < _list20.Count; ++_i21)
                                {
                                    string _elem22 = null;
                                    _elem22 = iprot.ReadString();
                                    LevelRecordList.Add(_elem22);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 35:
                        if (field.Type == TType.I32) {
                            DungeonOpenNum = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 36:
                        if (field.Type == TType.I32) {
                            BuildingNum = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 37:
                        if (field.Type == TType.I32) {
                            SlotNum = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 38:
                        if (field.Type == TType.List) {
                            {
                                MainTaskList = new List<string>();
                                TList _list23 = iprot.ReadListBegin();
                                for( int _i24 = 0; _i24 < _list23.Count; ++_i24)
                                {
                                    string _elem25 = null;
                                    _elem25 = iprot.ReadString();
                                    MainTaskList.Add(_elem25);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 39:
                        if (field.Type == TType.List) {
                            {
                                DailyTaskList = new List<string>();
                                TList _list26 = iprot.ReadListBegin();
                                for( int _i27 = 0; _i27 < _list26.Count; ++_i27)
                                {
                                    string _elem28 = null;
                                    _elem28 = iprot.ReadString();
                                    DailyTaskList.Add(_elem28);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 40:
                        if (field.Type == TType.List) {
                            {
                                ActiveTaskList = new List<string>();
                                TList _list29 = iprot.ReadListBegin();
                                for( int _i30 = 0; _i30 < _list29.Count; ++_i30)
                                {
                                    string _elem31 = null;
                                    _elem31 = iprot.ReadString();
                                    ActiveTaskList.Add(_elem31);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 41:
                        if (field.Type == TType.I32) {
                            VitalityNum = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 42:
                        if (field.Type == TType.I32) {
                            SummonByDiamonNum = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 43:
                        if (field.Type == TType.I32) {
                            LevelAcrossNum = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 44:
                        if (field.Type == TType.Bool) {
                            TaxReceive = iprot.ReadBool();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 45:
                        if (field.Type == TType.I32) {
                            DiamondHero = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 46:
                        if (field.Type == TType.I32) {
                            CurSkillPoint = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 47:
                        if (field.Type == TType.I64) {
                            AddSkillPointTime = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 48:
                        if (field.Type == TType.I64) {
                            TimeStamp = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 49:
                        if (field.Type == TType.I32) {
                            HeroNumAll = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 50:
                        if (field.Type == TType.String) {
                            ShopId = iprot.ReadString();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 51:
                        if (field.Type == TType.List) {
                            {
                                BattleTeam = new List<string>();
                                TList _list32 = iprot.ReadListBegin();
                                for( int _i33 = 0; _i33 < _list32.Count; ++_i33)
                                {
                                    string _elem34 = null;
                                    _elem34 = iprot.ReadString();
                                    BattleTeam.Add(_elem34);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 52:
                        if (field.Type == TType.I32) {
                            SkyChallengeTimes = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 53:
                        if (field.Type == TType.List) {
                            {
                                OrderList = new List<string>();
                                TList _list35 = iprot.ReadListBegin();
                                for( int _i36 = 0; _i36 < _list35.Count; ++_i36)
                                {
                                    string _elem37 = null;
                                    _elem37 = iprot.ReadString();
                                    OrderList.Add(_elem37);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 54:
                        // Double fields accept only a Double header. An integer sent under ID 54
                        // is skipped, so HotelAmendOdd keeps its prior value.
                        if (field.Type == TType.Double) {
                            HotelAmendOdd = iprot.ReadDouble();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 55:
                        if (field.Type == TType.I32) {
                            HarvestNum = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 56:
                        if (field.Type == TType.I32) {
                            HarvestState = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 57:
                        if (field.Type == TType.Bool) {
                            FirstCharge = iprot.ReadBool();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 58:
                        if (field.Type == TType.List) {
                            {
                                SignInList = new List<int>();
                                TList _list38 = iprot.ReadListBegin();
                                for( int _i39 = 0; _i39 < _list38.Count; ++_i39)
                                {
                                    int _elem40 = 0;
                                    _elem40 = iprot.ReadI32();
                                    SignInList.Add(_elem40);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 59:
                        if (field.Type == TType.I32) {
                            SignInNum = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 60:
                        if (field.Type == TType.I32) {
                            SiginInMonth = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 61:
                        if (field.Type == TType.List) {
                            {
                                Attendance = new List<int>();
                                TList _list41 = iprot.ReadListBegin();
                                for( int _i42 = 0; _i42 < _list41.Count; ++_i42)
                                {
                                    int _elem43 = 0;
                                    _elem43 = iprot.ReadI32();
                                    Attendance.Add(_elem43);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 62:
                        if (field.Type == TType.Bool) {
                            BuyGrowhPlan = iprot.ReadBool();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 63:
                        if (field.Type == TType.I64) {
                            SystemMailNum = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 64:
                        if (field.Type == TType.I32) {
                            RankHightest = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 65:
                        if (field.Type == TType.I32) {
                            HaveSignIn = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 66:
                        if (field.Type == TType.List) {
                            {
                                KingBattleTeam = new List<string>();
                                TList _list44 = iprot.ReadListBegin();
                                for( int _i45 = 0; _i45 < _list44.Count; ++_i45)
                                {
                                    string _elem46 = null;
                                    _elem46 = iprot.ReadString();
                                    KingBattleTeam.Add(_elem46);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 67:
                        if (field.Type == TType.List) {
                            {
                                HaveCodeList = new List<string>();
                                TList _list47 = iprot.ReadListBegin();
                                for( int _i48 = 0; _i48 < _list47.Count; ++_i48)
                                {
                                    string _elem49 = null;
                                    _elem49 = iprot.ReadString();
                                    HaveCodeList.Add(_elem49);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Field 68 mirrors field 20 but builds DHero elements, each decoded by its own
                    // Read.
                    case 68:
                        if (field.Type == TType.List) {
                            {
                                SoulBoxHeroList = new List<DHero>();
                                TList _list50 = iprot.ReadListBegin();
                                for( int _i51 = 0; _i51 < _list50.Count; ++_i51)
                                {
                                    DHero _elem52 = new DHero();
                                    _elem52 = new DHero();
                                    _elem52.Read(iprot);
                                    SoulBoxHeroList.Add(_elem52);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 69:
                        if (field.Type == TType.I64) {
                            SoulBoxTime = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 70:
                        if (field.Type == TType.I64) {
                            SoulBoxTimes = iprot.ReadI64();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 71:
                        if (field.Type == TType.I32) {
                            DrawPrizeTimes = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Field 72 is the third map and is rebuilt with the same
                    // overwrite-on-duplicate rule.
                    case 72:
                        if (field.Type == TType.Map) {
                            {
                                DrawPrizeMap = new Dictionary<int, int>();
                                TMap _map53 = iprot.ReadMapBegin();
                                for( int _i54 = 0; _i54 < _map53.Count; ++_i54)
                                {
                                    int _key55 = 0;
                                    int _val56 = 0;
                                    _key55 = iprot.ReadI32();
                                    _val56 = iprot.ReadI32();
                                    DrawPrizeMap[_key55] = _val56;
                                }
                                iprot.ReadMapEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 73:
                        if (field.Type == TType.I32) {
                            BeWorshipNum = iprot.ReadI32();
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Field 74 is the last ID handled. Any higher ID falls through to the default
                    // branch.
                    case 74:
                        if (field.Type == TType.List) {
                            {
                                BetOnList = new List<string>();
                                TList _list57 = iprot.ReadListBegin();
                                for( int _i58 = 0; _i58 < _list57.Count; ++_i58)
                                {
                                    string _elem59 = null;
                                    _elem59 = iprot.ReadString();
                                    BetOnList.Add(_elem59);
                                }
                                iprot.ReadListEnd();
                            }
                        } else { 
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    // Unknown IDs, whether from a newer peer or a mistake, are consumed and
                    // dropped. A stream with extra fields therefore still decodes the known ones.
                    default: 
                        TProtocolUtil.Skip(iprot, field.Type);
                        break;
                }
                // Called after every non-stop field, including skipped and unknown ones, so field
                // framing stays balanced in protocols that need it.
                iprot.ReadFieldEnd();
            }
            // Finishes the struct opened at the top. It runs only after the Stop header broke the
            // loop.
            iprot.ReadStructEnd();
        }

        /// <summary>
        /// Encodes this object as one struct. Fields go out in ascending ID order from 1 to 74,
        /// followed by a stop marker. A value-typed field is emitted when its flag is true; a
        /// reference-typed field also needs a non-null value. Nothing on the object is changed, so
        /// writing twice produces the same output if no one mutates it in between.
        /// </summary>
        public void Write(TProtocol oprot) {
            // The struct name is passed to the protocol; field dispatch on the reading side uses
            // IDs, not this name.
            TStruct struc = new TStruct("DPlayerProfile");
            oprot.WriteStructBegin(struc);
            // One TField instance is reused for all fields. Each block therefore sets Name, Type
            // and ID before WriteFieldBegin, so that no value left over from the previous field
            // leaks into the next header.
            TField field = new TField();
            // Reference fields need both conditions. A set-but-null string is silently left out
            // rather than written as an empty value.
            if (Id_I != null && __isset.id_I) {
                field.Name = "id_I";
                field.Type = TType.String;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(Id_I);
                oprot.WriteFieldEnd();
            }
            if (NickName_K != null && __isset.nickName_K) {
                field.Name = "nickName_K";
                field.Type = TType.String;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(NickName_K);
                oprot.WriteFieldEnd();
            }
            // Value-typed fields are checked only against their flag. Because the constructor
            // raised this flag, Level_K is written as 1 even on an object nobody has touched.
            if (__isset.level_K) {
                field.Name = "level_K";
                field.Type = TType.I32;
                field.ID = 3;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(Level_K);
                oprot.WriteFieldEnd();
            }
            if (__isset.curExp) {
                field.Name = "curExp";
                field.Type = TType.Double;
                field.ID = 4;
                oprot.WriteFieldBegin(field);
                oprot.WriteDouble(CurExp);
                oprot.WriteFieldEnd();
            }
            // Lists are written as a header carrying the element type and count, then each element
            // in list order, then the list end, all inside the field's begin and end.
            if (CurRes != null && __isset.curRes) {
                field.Name = "curRes";
                field.Type = TType.List;
                field.ID = 5;
                oprot.WriteFieldBegin(field);
                {
                    // The count comes from the list at this moment. Changing the list from another
                    // thread during the loop would make the header disagree with the elements that
                    // follow.
                    oprot.WriteListBegin(new TList(TType.I64, CurRes.Count));
                    foreach (long _iter60 in CurRes)
                    {
                        oprot.WriteI64(_iter60);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.vipLevel_K) {
                field.Name = "vipLevel_K";
                field.Type = TType.I32;
                field.ID = 6;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(VipLevel_K);
                oprot.WriteFieldEnd();
            }
            if (__isset.pvpRes) {
                field.Name = "pvpRes";
                field.Type = TType.I64;
                field.ID = 7;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(PvpRes);
                oprot.WriteFieldEnd();
            }
            if (__isset.kingdomRes) {
                field.Name = "kingdomRes";
                field.Type = TType.I64;
                field.ID = 8;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(KingdomRes);
                oprot.WriteFieldEnd();
            }
            if (__isset.guildRes) {
                field.Name = "guildRes";
                field.Type = TType.I64;
                field.ID = 9;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(GuildRes);
                oprot.WriteFieldEnd();
            }
            if (__isset.heroRes) {
                field.Name = "heroRes";
                field.Type = TType.I64;
                field.ID = 10;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(HeroRes);
                oprot.WriteFieldEnd();
            }
            if (CityList != null && __isset.cityList) {
                field.Name = "cityList";
                field.Type = TType.List;
                field.ID = 11;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.String, CityList.Count));
                    foreach (string _iter61 in CityList)
                    {
                        oprot.WriteString(_iter61);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.registerTime) {
                field.Name = "registerTime";
                field.Type = TType.I64;
                field.ID = 12;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(RegisterTime);
                oprot.WriteFieldEnd();
            }
            if (RegisterNum_K != null && __isset.registerNum_K) {
                field.Name = "registerNum_K";
                field.Type = TType.String;
                field.ID = 13;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(RegisterNum_K);
                oprot.WriteFieldEnd();
            }
            if (__isset.lastLoginTime) {
                field.Name = "lastLoginTime";
                field.Type = TType.I64;
                field.ID = 14;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(LastLoginTime);
                oprot.WriteFieldEnd();
            }
            if (__isset.notLoginDay) {
                field.Name = "notLoginDay";
                field.Type = TType.I32;
                field.ID = 15;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(NotLoginDay);
                oprot.WriteFieldEnd();
            }
            if (__isset.totalLoginDays) {
                field.Name = "totalLoginDays";
                field.Type = TType.I32;
                field.ID = 16;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(TotalLoginDays);
                oprot.WriteFieldEnd();
            }
            if (__isset.continuedLoginDays) {
                field.Name = "continuedLoginDays";
                field.Type = TType.I32;
                field.ID = 17;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(ContinuedLoginDays);
                oprot.WriteFieldEnd();
            }
            if (__isset.maxContinuedLoginDays) {
                field.Name = "maxContinuedLoginDays";
                field.Type = TType.I32;
                field.ID = 18;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(MaxContinuedLoginDays);
                oprot.WriteFieldEnd();
            }
            if (__isset.mark) {
                field.Name = "mark";
                field.Type = TType.I64;
                field.ID = 19;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(Mark);
                oprot.WriteFieldEnd();
            }
            // Field 20 writes its elements as nested structs, and the header declares the Struct
            // element type that Read's loop expects.
            if (TaskList != null && __isset.taskList) {
                field.Name = "taskList";
                field.Type = TType.List;
                field.ID = 20;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.Struct, TaskList.Count));
                    foreach (DTask _iter62 in TaskList)
                    {
                        // Each element writes its own full struct, including its stop marker. A
                        // null entry in TaskList would throw NullReferenceException here, partway
                        // through the output.
                        _iter62.Write(oprot);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            // Maps are written as a header with key type, value type and pair count, then
            // alternating key and value.
            if (LevelRecord != null && __isset.levelRecord) {
                field.Name = "levelRecord";
                field.Type = TType.Map;
                field.ID = 21;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteMapBegin(new TMap(TType.I32, TType.String, LevelRecord.Count));
                    // Pairs follow the dictionary's enumeration order, which is not sorted. Read
                    // rebuilds entries by key, so that order does not affect the decoded result.
                    foreach (int _iter63 in LevelRecord.Keys)
                    {
                         oprot.WriteI32(_iter63);
                         oprot.WriteString(LevelRecord[_iter63]);
                    }
                    oprot.WriteMapEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.newbRecord) {
                field.Name = "newbRecord";
                field.Type = TType.I32;
                field.ID = 22;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(NewbRecord);
                oprot.WriteFieldEnd();
            }
            if (__isset.curPower) {
                field.Name = "curPower";
                field.Type = TType.Double;
                field.ID = 23;
                oprot.WriteFieldBegin(field);
                oprot.WriteDouble(CurPower);
                oprot.WriteFieldEnd();
            }
            if (SevenDaySignInRecord != null && __isset.sevenDaySignInRecord) {
                field.Name = "sevenDaySignInRecord";
                field.Type = TType.Map;
                field.ID = 24;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, SevenDaySignInRecord.Count));
                    foreach (int _iter64 in SevenDaySignInRecord.Keys)
                    {
                         oprot.WriteI32(_iter64);
                         oprot.WriteI32(SevenDaySignInRecord[_iter64]);
                    }
                    oprot.WriteMapEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.addPowerTime) {
                field.Name = "addPowerTime";
                field.Type = TType.I64;
                field.ID = 25;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(AddPowerTime);
                oprot.WriteFieldEnd();
            }
            // The wire name written here keeps the capital C and matches the property name.
            if (__isset.Cooldown) {
                field.Name = "Cooldown";
                field.Type = TType.I64;
                field.ID = 26;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(Cooldown);
                oprot.WriteFieldEnd();
            }
            if (MailList != null && __isset.mailList) {
                field.Name = "mailList";
                field.Type = TType.List;
                field.ID = 27;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.String, MailList.Count));
                    foreach (string _iter65 in MailList)
                    {
                        oprot.WriteString(_iter65);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (GuildId != null && __isset.guildId) {
                field.Name = "guildId";
                field.Type = TType.String;
                field.ID = 28;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(GuildId);
                oprot.WriteFieldEnd();
            }
            if (__isset.applyGuildNum) {
                field.Name = "applyGuildNum";
                field.Type = TType.I32;
                field.ID = 29;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(ApplyGuildNum);
                oprot.WriteFieldEnd();
            }
            if (__isset.quitGuildTime) {
                field.Name = "quitGuildTime";
                field.Type = TType.I64;
                field.ID = 30;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(QuitGuildTime);
                oprot.WriteFieldEnd();
            }
            if (OldGuild != null && __isset.oldGuild) {
                field.Name = "oldGuild";
                field.Type = TType.String;
                field.ID = 31;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(OldGuild);
                oprot.WriteFieldEnd();
            }
            if (__isset.dungeonTaskNum) {
                field.Name = "dungeonTaskNum";
                field.Type = TType.I32;
                field.ID = 32;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(DungeonTaskNum);
                oprot.WriteFieldEnd();
            }
            if (__isset.touchTask) {
                field.Name = "touchTask";
                field.Type = TType.Bool;
                field.ID = 33;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(TouchTask);
                oprot.WriteFieldEnd();
            }
            if (LevelRecordList != null && __isset.levelRecordList) {
                field.Name = "levelRecordList";
                field.Type = TType.List;
                field.ID = 34;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.String, LevelRecordList.Count));
                    foreach (string _iter66 in LevelRecordList)
                    {
                        oprot.WriteString(_iter66);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.dungeonOpenNum) {
                field.Name = "dungeonOpenNum";
                field.Type = TType.I32;
                field.ID = 35;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(DungeonOpenNum);
                oprot.WriteFieldEnd();
            }
            if (__isset.buildingNum) {
                field.Name = "buildingNum";
                field.Type = TType.I32;
                field.ID = 36;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(BuildingNum);
                oprot.WriteFieldEnd();
            }
            if (__isset.slotNum) {
                field.Name = "slotNum";
                field.Type = TType.I32;
                field.ID = 37;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(SlotNum);
                oprot.WriteFieldEnd();
            }
            if (MainTaskList != null && __isset.mainTaskList) {
                field.Name = "mainTaskList";
                field.Type = TType.List;
                field.ID = 38;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.String, MainTaskList.Count));
                    foreach (string _iter67 in MainTaskList)
                    {
                        oprot.WriteString(_iter67);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (DailyTaskList != null && __isset.dailyTaskList) {
                field.Name = "dailyTaskList";
                field.Type = TType.List;
                field.ID = 39;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.String, DailyTaskList.Count));
                    foreach (string _iter68 in DailyTaskList)
                    {
                        oprot.WriteString(_iter68);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (ActiveTaskList != null && __isset.activeTaskList) {
                field.Name = "activeTaskList";
                field.Type = TType.List;
                field.ID = 40;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.String, ActiveTaskList.Count));
                    foreach (string _iter69 in ActiveTaskList)
                    {
                        oprot.WriteString(_iter69);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.vitalityNum) {
                field.Name = "vitalityNum";
                field.Type = TType.I32;
                field.ID = 41;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(VitalityNum);
                oprot.WriteFieldEnd();
            }
            if (__isset.summonByDiamonNum) {
                field.Name = "summonByDiamonNum";
                field.Type = TType.I32;
                field.ID = 42;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(SummonByDiamonNum);
                oprot.WriteFieldEnd();
            }
            if (__isset.levelAcrossNum) {
                field.Name = "levelAcrossNum";
                field.Type = TType.I32;
                field.ID = 43;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(LevelAcrossNum);
                oprot.WriteFieldEnd();
            }
            if (__isset.taxReceive) {
                field.Name = "taxReceive";
                field.Type = TType.Bool;
                field.ID = 44;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(TaxReceive);
                oprot.WriteFieldEnd();
            }
            if (__isset.diamondHero) {
                field.Name = "diamondHero";
                field.Type = TType.I32;
                field.ID = 45;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(DiamondHero);
                oprot.WriteFieldEnd();
            }
            if (__isset.curSkillPoint) {
                field.Name = "curSkillPoint";
                field.Type = TType.I32;
                field.ID = 46;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(CurSkillPoint);
                oprot.WriteFieldEnd();
            }
            if (__isset.addSkillPointTime) {
                field.Name = "addSkillPointTime";
                field.Type = TType.I64;
                field.ID = 47;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(AddSkillPointTime);
                oprot.WriteFieldEnd();
            }
            if (__isset.timeStamp) {
                field.Name = "timeStamp";
                field.Type = TType.I64;
                field.ID = 48;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(TimeStamp);
                oprot.WriteFieldEnd();
            }
            if (__isset.heroNumAll) {
                field.Name = "heroNumAll";
                field.Type = TType.I32;
                field.ID = 49;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(HeroNumAll);
                oprot.WriteFieldEnd();
            }
            if (ShopId != null && __isset.shopId) {
                field.Name = "shopId";
                field.Type = TType.String;
                field.ID = 50;
                oprot.WriteFieldBegin(field);
                oprot.WriteString(ShopId);
                oprot.WriteFieldEnd();
            }
            if (BattleTeam != null && __isset.battleTeam) {
                field.Name = "battleTeam";
                field.Type = TType.List;
                field.ID = 51;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.String, BattleTeam.Count));
                    foreach (string _iter70 in BattleTeam)
                    {
                        oprot.WriteString(_iter70);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.skyChallengeTimes) {
                field.Name = "skyChallengeTimes";
                field.Type = TType.I32;
                field.ID = 52;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(SkyChallengeTimes);
                oprot.WriteFieldEnd();
            }
            if (OrderList != null && __isset.orderList) {
                field.Name = "orderList";
                field.Type = TType.List;
                field.ID = 53;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.String, OrderList.Count));
                    foreach (string _iter71 in OrderList)
                    {
                        oprot.WriteString(_iter71);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.hotelAmendOdd) {
                field.Name = "hotelAmendOdd";
                field.Type = TType.Double;
                field.ID = 54;
                oprot.WriteFieldBegin(field);
                oprot.WriteDouble(HotelAmendOdd);
                oprot.WriteFieldEnd();
            }
            if (__isset.harvestNum) {
                field.Name = "harvestNum";
                field.Type = TType.I32;
                field.ID = 55;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(HarvestNum);
                oprot.WriteFieldEnd();
            }
            if (__isset.harvestState) {
                field.Name = "harvestState";
                field.Type = TType.I32;
                field.ID = 56;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(HarvestState);
                oprot.WriteFieldEnd();
            }
            if (__isset.firstCharge) {
                field.Name = "firstCharge";
                field.Type = TType.Bool;
                field.ID = 57;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(FirstCharge);
                oprot.WriteFieldEnd();
            }
            if (SignInList != null && __isset.signInList) {
                field.Name = "signInList";
                field.Type = TType.List;
                field.ID = 58;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.I32, SignInList.Count));
                    foreach (int _iter72 in SignInList)
                    {
                        oprot.WriteI32(_iter72);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.signInNum) {
                field.Name = "signInNum";
                field.Type = TType.I32;
                field.ID = 59;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(SignInNum);
                oprot.WriteFieldEnd();
            }
            if (__isset.siginInMonth) {
                field.Name = "siginInMonth";
                field.Type = TType.I32;
                field.ID = 60;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(SiginInMonth);
                oprot.WriteFieldEnd();
            }
            if (Attendance != null && __isset.attendance) {
                field.Name = "attendance";
                field.Type = TType.List;
                field.ID = 61;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.I32, Attendance.Count));
                    foreach (int _iter73 in Attendance)
                    {
                        oprot.WriteI32(_iter73);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.buyGrowhPlan) {
                field.Name = "buyGrowhPlan";
                field.Type = TType.Bool;
                field.ID = 62;
                oprot.WriteFieldBegin(field);
                oprot.WriteBool(BuyGrowhPlan);
                oprot.WriteFieldEnd();
            }
            if (__isset.systemMailNum) {
                field.Name = "systemMailNum";
                field.Type = TType.I64;
                field.ID = 63;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(SystemMailNum);
                oprot.WriteFieldEnd();
            }
            if (__isset.rankHightest) {
                field.Name = "rankHightest";
                field.Type = TType.I32;
                field.ID = 64;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(RankHightest);
                oprot.WriteFieldEnd();
            }
            if (__isset.haveSignIn) {
                field.Name = "haveSignIn";
                field.Type = TType.I32;
                field.ID = 65;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(HaveSignIn);
                oprot.WriteFieldEnd();
            }
            if (KingBattleTeam != null && __isset.kingBattleTeam) {
                field.Name = "kingBattleTeam";
                field.Type = TType.List;
                field.ID = 66;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.String, KingBattleTeam.Count));
                    foreach (string _iter74 in KingBattleTeam)
                    {
                        oprot.WriteString(_iter74);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (HaveCodeList != null && __isset.haveCodeList) {
                field.Name = "haveCodeList";
                field.Type = TType.List;
                field.ID = 67;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.String, HaveCodeList.Count));
                    foreach (string _iter75 in HaveCodeList)
                    {
                        oprot.WriteString(_iter75);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            // Written like TaskList, with each DHero element writing itself. A null element would
            // throw in the same way.
            if (SoulBoxHeroList != null && __isset.soulBoxHeroList) {
                field.Name = "soulBoxHeroList";
                field.Type = TType.List;
                field.ID = 68;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.Struct, SoulBoxHeroList.Count));
                    foreach (DHero _iter76 in SoulBoxHeroList)
                    {
                        _iter76.Write(oprot);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.soulBoxTime) {
                field.Name = "soulBoxTime";
                field.Type = TType.I64;
                field.ID = 69;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(SoulBoxTime);
                oprot.WriteFieldEnd();
            }
            if (__isset.soulBoxTimes) {
                field.Name = "soulBoxTimes";
                field.Type = TType.I64;
                field.ID = 70;
                oprot.WriteFieldBegin(field);
                oprot.WriteI64(SoulBoxTimes);
                oprot.WriteFieldEnd();
            }
            if (__isset.drawPrizeTimes) {
                field.Name = "drawPrizeTimes";
                field.Type = TType.I32;
                field.ID = 71;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(DrawPrizeTimes);
                oprot.WriteFieldEnd();
            }
            // Field 72 uses the same key-then-indexer pattern as the other two maps.
            if (DrawPrizeMap != null && __isset.drawPrizeMap) {
                field.Name = "drawPrizeMap";
                field.Type = TType.Map;
                field.ID = 72;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, DrawPrizeMap.Count));
                    foreach (int _iter77 in DrawPrizeMap.Keys)
                    {
                         oprot.WriteI32(_iter77);
                         oprot.WriteI32(DrawPrizeMap[_iter77]);
                    }
                    oprot.WriteMapEnd();
                }
                oprot.WriteFieldEnd();
            }
            if (__isset.beWorshipNum) {
                field.Name = "beWorshipNum";
                field.Type = TType.I32;
                field.ID = 73;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(BeWorshipNum);
                oprot.WriteFieldEnd();
            }
            // Last conditional block. Nothing after field 74 is emitted except the stop marker.
            if (BetOnList != null && __isset.betOnList) {
                field.Name = "betOnList";
                field.Type = TType.List;
                field.ID = 74;
                oprot.WriteFieldBegin(field);
                {
                    oprot.WriteListBegin(new TList(TType.String, BetOnList.Count));
                    foreach (string _iter78 in BetOnList)
                    {
                        oprot.WriteString(_iter78);
                    }
                    oprot.WriteListEnd();
                }
                oprot.WriteFieldEnd();
            }
            // The stop marker is what ends Read's loop on the receiving side. Without it, a reader
            // would try to treat the following bytes as another field header.
            oprot.WriteFieldStop();
            // Closes the struct begun at the top of Write and matches ReadStructEnd on the reading
            // side.
            oprot.WriteStructEnd();
        }

        /// <summary>
        /// Builds a one-line text dump of all 74 properties in field order, ignoring the isset
        /// flags. The output cannot tell an unset field from one set to its default value, and it
        /// is meant only for display, not for parsing back.
        /// </summary>
        public override string ToString() {
            // The result starts with the type name and an opening parenthesis, and each later
            // label except the first is prefixed with a comma.
            StringBuilder __sb = new StringBuilder("DPlayerProfile(");
            __sb.Append("Id_I: ");
            // StringBuilder.Append with a null string adds nothing. A profile with no Id_I
            // therefore prints "DPlayerProfile(Id_I: ,NickName_K: ...".
            __sb.Append(Id_I);
            __sb.Append(",NickName_K: ");
            __sb.Append(NickName_K);
            __sb.Append(",Level_K: ");
            __sb.Append(Level_K);
            __sb.Append(",CurExp: ");
            // Doubles are formatted with the current culture, so the decimal separator can change
            // between machines.
            __sb.Append(CurExp);
            __sb.Append(",CurRes: ");
            // Lists are appended through Append(object), which calls List.ToString and prints the
            // type name rather than the elements. The same holds for the other list fields below.
            __sb.Append(CurRes);
            __sb.Append(",VipLevel_K: ");
            __sb.Append(VipLevel_K);
            __sb.Append(",PvpRes: ");
            __sb.Append(PvpRes);
            __sb.Append(",KingdomRes: ");
            __sb.Append(KingdomRes);
            __sb.Append(",GuildRes: ");
            __sb.Append(GuildRes);
            __sb.Append(",HeroRes: ");
            __sb.Append(HeroRes);
            __sb.Append(",CityList: ");
            __sb.Append(CityList);
            __sb.Append(",RegisterTime: ");
            __sb.Append(RegisterTime);
            __sb.Append(",RegisterNum_K: ");
            __sb.Append(RegisterNum_K);
            __sb.Append(",LastLoginTime: ");
            __sb.Append(LastLoginTime);
            __sb.Append(",NotLoginDay: ");
            __sb.Append(NotLoginDay);
            __sb.Append(",TotalLoginDays: ");
            __sb.Append(TotalLoginDays);
            __sb.Append(",ContinuedLoginDays: ");
            __sb.Append(ContinuedLoginDays);
            __sb.Append(",MaxContinuedLoginDays: ");
            __sb.Append(MaxContinuedLoginDays);
            __sb.Append(",Mark: ");
            __sb.Append(Mark);
            __sb.Append(",TaskList: ");
            __sb.Append(TaskList);
            __sb.Append(",LevelRecord: ");
            // Dictionaries likewise print their type name, not their pairs, and the same goes for
            // SevenDaySignInRecord and DrawPrizeMap.
            __sb.Append(LevelRecord);
            __sb.Append(",NewbRecord: ");
            __sb.Append(NewbRecord);
            __sb.Append(",CurPower: ");
            __sb.Append(CurPower);
            __sb.Append(",SevenDaySignInRecord: ");
            __sb.Append(SevenDaySignInRecord);
            __sb.Append(",AddPowerTime: ");
            __sb.Append(AddPowerTime);
            __sb.Append(",Cooldown: ");
            __sb.Append(Cooldown);
            __sb.Append(",MailList: ");
            __sb.Append(MailList);
            __sb.Append(",GuildId: ");
            __sb.Append(GuildId);
            __sb.Append(",ApplyGuildNum: ");
            __sb.Append(ApplyGuildNum);
            __sb.Append(",QuitGuildTime: ");
            __sb.Append(QuitGuildTime);
            __sb.Append(",OldGuild: ");
            __sb.Append(OldGuild);
            __sb.Append(",DungeonTaskNum: ");
            __sb.Append(DungeonTaskNum);
            __sb.Append(",TouchTask: ");
            __sb.Append(TouchTask);
            __sb.Append(",LevelRecordList: ");
            __sb.Append(LevelRecordList);
            __sb.Append(",DungeonOpenNum: ");
            __sb.Append(DungeonOpenNum);
            __sb.Append(",BuildingNum: ");
            __sb.Append(BuildingNum);
            __sb.Append(",SlotNum: ");
            __sb.Append(SlotNum);
            __sb.Append(",MainTaskList: ");
            __sb.Append(MainTaskList);
            __sb.Append(",DailyTaskList: ");
            __sb.Append(DailyTaskList);
            __sb.Append(",ActiveTaskList: ");
            __sb.Append(ActiveTaskList);
            __sb.Append(",VitalityNum: ");
            __sb.Append(VitalityNum);
            __sb.Append(",SummonByDiamonNum: ");
            __sb.Append(SummonByDiamonNum);
            __sb.Append(",LevelAcrossNum: ");
            __sb.Append(LevelAcrossNum);
            __sb.Append(",TaxReceive: ");
            __sb.Append(TaxReceive);
            __sb.Append(",DiamondHero: ");
            __sb.Append(DiamondHero);
            __sb.Append(",CurSkillPoint: ");
            __sb.Append(CurSkillPoint);
            __sb.Append(",AddSkillPointTime: ");
            __sb.Append(AddSkillPointTime);
            __sb.Append(",TimeStamp: ");
            __sb.Append(TimeStamp);
            __sb.Append(",HeroNumAll: ");
            __sb.Append(HeroNumAll);
            __sb.Append(",ShopId: ");
            __sb.Append(ShopId);
            __sb.Append(",BattleTeam: ");
            __sb.Append(BattleTeam);
            __sb.Append(",SkyChallengeTimes: ");
            __sb.Append(SkyChallengeTimes);
            __sb.Append(",OrderList: ");
            __sb.Append(OrderList);
            __sb.Append(",HotelAmendOdd: ");
            __sb.Append(HotelAmendOdd);
            __sb.Append(",HarvestNum: ");
            __sb.Append(HarvestNum);
            __sb.Append(",HarvestState: ");
            __sb.Append(HarvestState);
            __sb.Append(",FirstCharge: ");
            __sb.Append(FirstCharge);
            __sb.Append(",SignInList: ");
            __sb.Append(SignInList);
            __sb.Append(",SignInNum: ");
            __sb.Append(SignInNum);
            __sb.Append(",SiginInMonth: ");
            __sb.Append(SiginInMonth);
            __sb.Append(",Attendance: ");
            __sb.Append(Attendance);
            __sb.Append(",BuyGrowhPlan: ");
            __sb.Append(BuyGrowhPlan);
            __sb.Append(",SystemMailNum: ");
            __sb.Append(SystemMailNum);
            __sb.Append(",RankHightest: ");
            __sb.Append(RankHightest);
            __sb.Append(",HaveSignIn: ");
            __sb.Append(HaveSignIn);
            __sb.Append(",KingBattleTeam: ");
            __sb.Append(KingBattleTeam);
            __sb.Append(",HaveCodeList: ");
            __sb.Append(HaveCodeList);
            __sb.Append(",SoulBoxHeroList: ");
            __sb.Append(SoulBoxHeroList);
            __sb.Append(",SoulBoxTime: ");
            __sb.Append(SoulBoxTime);
            __sb.Append(",SoulBoxTimes: ");
            __sb.Append(SoulBoxTimes);
            __sb.Append(",DrawPrizeTimes: ");
            __sb.Append(DrawPrizeTimes);
            __sb.Append(",DrawPrizeMap: ");
            __sb.Append(DrawPrizeMap);
            __sb.Append(",BeWorshipNum: ");
            __sb.Append(BeWorshipNum);
            __sb.Append(",BetOnList: ");
            __sb.Append(BetOnList);
            // Closes the parenthesis opened in the StringBuilder's initial text.
            __sb.Append(")");
            // A new string is built on each call, so later changes to the object are not reflected
            // in a string already returned.
            return __sb.ToString();
        }

    }

}
