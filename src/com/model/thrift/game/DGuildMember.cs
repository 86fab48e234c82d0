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
  /// One guild member: player identity, rank, contribution, sign-in state, red-dot flags, guardian and guild-battle teams and technology upgrades.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DGuildMember : TBase
  {
    private string _id_I;
    private string _guildId;
    private string _nickName;
    private int _level;
    private int _vipLevel;
    private int _kingdomImage;
    private int _rank;
    private long _applyTime;
    private double _contributionValue;
    private double _useContributionValue;
    private int _dungeonLayer;
    private int _continuedSignIn;
    private int _todaySignIn;
    private double _yesterdayGuildExp;
    private int _redFlag;
    private int _guardianAwardStatus;
    private int _feedGuardianTimes;
    private int _guildBattleTimes;
    private int _haveGetTask;
    private int _haveGuildBattle;
    private Dictionary<string, com.model.thrift.game.DHero> _guildBattleTeam;
    private List<string> _guardianBattleTeam;
    private List<int> _technologyUpTimes;
    private List<int> _technologyUpType;
    private string _guildName;
    private com.model.thrift.game.DKingdom _kingdom;
    private long _mark;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool guildId;
      public bool nickName;
      public bool level;
      public bool vipLevel;
      public bool kingdomImage;
      public bool rank;
      public bool applyTime;
      public bool contributionValue;
      public bool useContributionValue;
      public bool dungeonLayer;
      public bool continuedSignIn;
      public bool todaySignIn;
      public bool yesterdayGuildExp;
      public bool redFlag;
      public bool guardianAwardStatus;
      public bool feedGuardianTimes;
      public bool guildBattleTimes;
      public bool haveGetTask;
      public bool haveGuildBattle;
      public bool guildBattleTeam;
      public bool guardianBattleTeam;
      public bool technologyUpTimes;
      public bool technologyUpType;
      public bool guildName;
      public bool kingdom;
      public bool mark;
    }

    public DGuildMember() {
    }

    public string Id_I
    {
      get
      {
        return _id_I;
      }
      set
      {
        __isset.id_I = true;
        this._id_I = value;
      }
    }

    public string GuildId
    {
      get
      {
        return _guildId;
      }
      set
      {
        __isset.guildId = true;
        this._guildId = value;
      }
    }

    public string NickName
    {
      get
      {
        return _nickName;
      }
      set
      {
        __isset.nickName = true;
        this._nickName = value;
      }
    }

    public int Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
      }
    }

    public int VipLevel
    {
      get
      {
        return _vipLevel;
      }
      set
      {
        __isset.vipLevel = true;
        this._vipLevel = value;
      }
    }

    public int KingdomImage
    {
      get
      {
        return _kingdomImage;
      }
      set
      {
        __isset.kingdomImage = true;
        this._kingdomImage = value;
      }
    }

    public int Rank
    {
      get
      {
        return _rank;
      }
      set
      {
        __isset.rank = true;
        this._rank = value;
      }
    }

    public long ApplyTime
    {
      get
      {
        return _applyTime;
      }
      set
      {
        __isset.applyTime = true;
        this._applyTime = value;
      }
    }

    public double ContributionValue
    {
      get
      {
        return _contributionValue;
      }
      set
      {
        __isset.contributionValue = true;
        this._contributionValue = value;
      }
    }

    public double UseContributionValue
    {
      get
      {
        return _useContributionValue;
      }
      set
      {
        __isset.useContributionValue = true;
        this._useContributionValue = value;
      }
    }

    public int DungeonLayer
    {
      get
      {
        return _dungeonLayer;
      }
      set
      {
        __isset.dungeonLayer = true;
        this._dungeonLayer = value;
      }
    }

    public int ContinuedSignIn
    {
      get
      {
        return _continuedSignIn;
      }
      set
      {
        __isset.continuedSignIn = true;
        this._continuedSignIn = value;
      }
    }

    public int TodaySignIn
    {
      get
      {
        return _todaySignIn;
      }
      set
      {
        __isset.todaySignIn = true;
        this._todaySignIn = value;
      }
    }

    public double YesterdayGuildExp
    {
      get
      {
        return _yesterdayGuildExp;
      }
      set
      {
        __isset.yesterdayGuildExp = true;
        this._yesterdayGuildExp = value;
      }
    }

    public int RedFlag
    {
      get
      {
        return _redFlag;
      }
      set
      {
        __isset.redFlag = true;
        this._redFlag = value;
      }
    }

    public int GuardianAwardStatus
    {
      get
      {
        return _guardianAwardStatus;
      }
      set
      {
        __isset.guardianAwardStatus = true;
        this._guardianAwardStatus = value;
      }
    }

    public int FeedGuardianTimes
    {
      get
      {
        return _feedGuardianTimes;
      }
      set
      {
        __isset.feedGuardianTimes = true;
        this._feedGuardianTimes = value;
      }
    }

    public int GuildBattleTimes
    {
      get
      {
        return _guildBattleTimes;
      }
      set
      {
        __isset.guildBattleTimes = true;
        this._guildBattleTimes = value;
      }
    }

    public int HaveGetTask
    {
      get
      {
        return _haveGetTask;
      }
      set
      {
        __isset.haveGetTask = true;
        this._haveGetTask = value;
      }
    }

    public int HaveGuildBattle
    {
      get
      {
        return _haveGuildBattle;
      }
      set
      {
        __isset.haveGuildBattle = true;
        this._haveGuildBattle = value;
      }
    }

    public Dictionary<string, com.model.thrift.game.DHero> GuildBattleTeam
    {
      get
      {
        return _guildBattleTeam;
      }
      set
      {
        __isset.guildBattleTeam = true;
        this._guildBattleTeam = value;
      }
    }

    public List<string> GuardianBattleTeam
    {
      get
      {
        return _guardianBattleTeam;
      }
      set
      {
        __isset.guardianBattleTeam = true;
        this._guardianBattleTeam = value;
      }
    }

    public List<int> TechnologyUpTimes
    {
      get
      {
        return _technologyUpTimes;
      }
      set
      {
        __isset.technologyUpTimes = true;
        this._technologyUpTimes = value;
      }
    }

    public List<int> TechnologyUpType
    {
      get
      {
        return _technologyUpType;
      }
      set
      {
        __isset.technologyUpType = true;
        this._technologyUpType = value;
      }
    }

    public string GuildName
    {
      get
      {
        return _guildName;
      }
      set
      {
        __isset.guildName = true;
        this._guildName = value;
      }
    }

    public com.model.thrift.game.DKingdom Kingdom
    {
      get
      {
        return _kingdom;
      }
      set
      {
        __isset.kingdom = true;
        this._kingdom = value;
      }
    }

    public long Mark
    {
      get
      {
        return _mark;
      }
      set
      {
        __isset.mark = true;
        this._mark = value;
      }
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Id_I = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              GuildId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              NickName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              VipLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              KingdomImage = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I64) {
              ApplyTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Double) {
              ContributionValue = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Double) {
              UseContributionValue = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              DungeonLayer = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              ContinuedSignIn = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              TodaySignIn = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Double) {
              YesterdayGuildExp = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              RedFlag = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              GuardianAwardStatus = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              FeedGuardianTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              GuildBattleTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              HaveGetTask = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              HaveGuildBattle = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Map) {
              {
                GuildBattleTeam = new Dictionary<string, com.model.thrift.game.DHero>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  com.model.thrift.game.DHero _val4;
                  _key3 = iprot.ReadString();
                  _val4 = new com.model.thrift.game.DHero();
                  _val4.Read(iprot);
                  GuildBattleTeam[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.List) {
              {
                GuardianBattleTeam = new List<string>();
                TList _list5 = iprot.ReadListBegin();
                for( int _i6 = 0; _i6 < _list5.Count; ++_i6)
                {
                  string _elem7;
                  _elem7 = iprot.ReadString();
                  GuardianBattleTeam.Add(_elem7);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.List) {
              {
                TechnologyUpTimes = new List<int>();
                TList _list8 = iprot.ReadListBegin();
                for( int _i9 = 0; _i9 < _list8.Count; ++_i9)
                {
                  int _elem10;
                  _elem10 = iprot.ReadI32();
                  TechnologyUpTimes.Add(_elem10);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.List) {
              {
                TechnologyUpType = new List<int>();
                TList _list11 = iprot.ReadListBegin();
                for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
                {
                  int _elem13;
                  _elem13 = iprot.ReadI32();
                  TechnologyUpType.Add(_elem13);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.String) {
              GuildName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.Struct) {
              Kingdom = new com.model.thrift.game.DKingdom();
              Kingdom.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.I64) {
              Mark = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DGuildMember");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id_I != null && __isset.id_I) {
        field.Name = "id_I";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id_I);
        oprot.WriteFieldEnd();
      }
      if (GuildId != null && __isset.guildId) {
        field.Name = "guildId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GuildId);
        oprot.WriteFieldEnd();
      }
      if (NickName != null && __isset.nickName) {
        field.Name = "nickName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NickName);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipLevel) {
        field.Name = "vipLevel";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.kingdomImage) {
        field.Name = "kingdomImage";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(KingdomImage);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.applyTime) {
        field.Name = "applyTime";
        field.Type = TType.I64;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ApplyTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.contributionValue) {
        field.Name = "contributionValue";
        field.Type = TType.Double;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(ContributionValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.useContributionValue) {
        field.Name = "useContributionValue";
        field.Type = TType.Double;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(UseContributionValue);
        oprot.WriteFieldEnd();
      }
      if (__isset.dungeonLayer) {
        field.Name = "dungeonLayer";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DungeonLayer);
        oprot.WriteFieldEnd();
      }
      if (__isset.continuedSignIn) {
        field.Name = "continuedSignIn";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ContinuedSignIn);
        oprot.WriteFieldEnd();
      }
      if (__isset.todaySignIn) {
        field.Name = "todaySignIn";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TodaySignIn);
        oprot.WriteFieldEnd();
      }
      if (__isset.yesterdayGuildExp) {
        field.Name = "yesterdayGuildExp";
        field.Type = TType.Double;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(YesterdayGuildExp);
        oprot.WriteFieldEnd();
      }
      if (__isset.redFlag) {
        field.Name = "redFlag";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RedFlag);
        oprot.WriteFieldEnd();
      }
      if (__isset.guardianAwardStatus) {
        field.Name = "guardianAwardStatus";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuardianAwardStatus);
        oprot.WriteFieldEnd();
      }
      if (__isset.feedGuardianTimes) {
        field.Name = "feedGuardianTimes";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FeedGuardianTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.guildBattleTimes) {
        field.Name = "guildBattleTimes";
        field.Type = TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GuildBattleTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.haveGetTask) {
        field.Name = "haveGetTask";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(HaveGetTask);
        oprot.WriteFieldEnd();
      }
      if (__isset.haveGuildBattle) {
        field.Name = "haveGuildBattle";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(HaveGuildBattle);
        oprot.WriteFieldEnd();
      }
      if (GuildBattleTeam != null && __isset.guildBattleTeam) {
        field.Name = "guildBattleTeam";
        field.Type = TType.Map;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Struct, GuildBattleTeam.Count));
          foreach (string _iter14 in GuildBattleTeam.Keys)
          {
            oprot.WriteString(_iter14);
            GuildBattleTeam[_iter14].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GuardianBattleTeam != null && __isset.guardianBattleTeam) {
        field.Name = "guardianBattleTeam";
        field.Type = TType.List;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, GuardianBattleTeam.Count));
          foreach (string _iter15 in GuardianBattleTeam)
          {
            oprot.WriteString(_iter15);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TechnologyUpTimes != null && __isset.technologyUpTimes) {
        field.Name = "technologyUpTimes";
        field.Type = TType.List;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, TechnologyUpTimes.Count));
          foreach (int _iter16 in TechnologyUpTimes)
          {
            oprot.WriteI32(_iter16);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TechnologyUpType != null && __isset.technologyUpType) {
        field.Name = "technologyUpType";
        field.Type = TType.List;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, TechnologyUpType.Count));
          foreach (int _iter17 in TechnologyUpType)
          {
            oprot.WriteI32(_iter17);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GuildName != null && __isset.guildName) {
        field.Name = "guildName";
        field.Type = TType.String;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GuildName);
        oprot.WriteFieldEnd();
      }
      if (Kingdom != null && __isset.kingdom) {
        field.Name = "kingdom";
        field.Type = TType.Struct;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        Kingdom.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DGuildMember(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",GuildId: ");
      __sb.Append(GuildId);
      __sb.Append(",NickName: ");
      __sb.Append(NickName);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",VipLevel: ");
      __sb.Append(VipLevel);
      __sb.Append(",KingdomImage: ");
      __sb.Append(KingdomImage);
      __sb.Append(",Rank: ");
      __sb.Append(Rank);
      __sb.Append(",ApplyTime: ");
      __sb.Append(ApplyTime);
      __sb.Append(",ContributionValue: ");
      __sb.Append(ContributionValue);
      __sb.Append(",UseContributionValue: ");
      __sb.Append(UseContributionValue);
      __sb.Append(",DungeonLayer: ");
      __sb.Append(DungeonLayer);
      __sb.Append(",ContinuedSignIn: ");
      __sb.Append(ContinuedSignIn);
      __sb.Append(",TodaySignIn: ");
      __sb.Append(TodaySignIn);
      __sb.Append(",YesterdayGuildExp: ");
      __sb.Append(YesterdayGuildExp);
      __sb.Append(",RedFlag: ");
      __sb.Append(RedFlag);
      __sb.Append(",GuardianAwardStatus: ");
      __sb.Append(GuardianAwardStatus);
      __sb.Append(",FeedGuardianTimes: ");
      __sb.Append(FeedGuardianTimes);
      __sb.Append(",GuildBattleTimes: ");
      __sb.Append(GuildBattleTimes);
      __sb.Append(",HaveGetTask: ");
      __sb.Append(HaveGetTask);
      __sb.Append(",HaveGuildBattle: ");
      __sb.Append(HaveGuildBattle);
      __sb.Append(",GuildBattleTeam: ");
      __sb.Append(GuildBattleTeam);
      __sb.Append(",GuardianBattleTeam: ");
      __sb.Append(GuardianBattleTeam);
      __sb.Append(",TechnologyUpTimes: ");
      __sb.Append(TechnologyUpTimes);
      __sb.Append(",TechnologyUpType: ");
      __sb.Append(TechnologyUpType);
      __sb.Append(",GuildName: ");
      __sb.Append(GuildName);
      __sb.Append(",Kingdom: ");
      __sb.Append((Kingdom == null) ? "<null>" : Kingdom.ToString());
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
