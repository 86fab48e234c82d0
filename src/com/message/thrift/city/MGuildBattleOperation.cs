using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.city
{
  /// <summary>
  /// 公会战操作
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MGuildBattleOperation : TBase
  {
    private int _opType;
    private string _playerId;
    private string _winnerId;
    private string _pointRefId;
    private int _defenseType;
    private string _guardianId;
    private List<string> _teamList;
    private int _competitionType;
    private string _resurrectionHeroRefId;
    private int _result;
    private double _damage;
    private int _over;
    private string _errorStr;
    private Dictionary<string, int> _usedFoods;
    private com.model.thrift.game.DGuildBattle _guildBattle;
    private com.model.thrift.game.DGuildBattleStrongPoint _guildBattleStrongPoint;
    private List<com.model.thrift.game.DGuildBattleStrongPoint> _resGuildBattleStrongPointList;
    private com.model.thrift.game.DHero _resHero;
    private Dictionary<string, double> _teamHpMap;
    private Dictionary<string, double> _teamMpMap;
    private com.model.thrift.game.DGuild _resEnemyGuild;
    private com.model.thrift.game.DGuild _resGuild;
    private com.model.thrift.game.DGuildMember _resGuildMember;
    private com.model.thrift.game.DGuardian _resGuardian;
    private List<com.model.thrift.game.DGuardian> _guardianList;
    private Dictionary<string, double> _enemyTeamHpMap;
    private Dictionary<string, double> _enemyTeamMpMap;
    private List<com.model.thrift.game.DGuild> _guildBattleRanking;
    private com.fennodex.framework.message.common.AwardWrapper _resConsumeAward;
    private List<com.model.thrift.game.DFood> _resFoodList;
    private Dictionary<string, byte[]> _extension;

    public int OpType
    {
      get
      {
        return _opType;
      }
      set
      {
        __isset.opType = true;
        this._opType = value;
      }
    }

    public string PlayerId
    {
      get
      {
        return _playerId;
      }
      set
      {
        __isset.playerId = true;
        this._playerId = value;
      }
    }

    public string WinnerId
    {
      get
      {
        return _winnerId;
      }
      set
      {
        __isset.winnerId = true;
        this._winnerId = value;
      }
    }

    public string PointRefId
    {
      get
      {
        return _pointRefId;
      }
      set
      {
        __isset.pointRefId = true;
        this._pointRefId = value;
      }
    }

    public int DefenseType
    {
      get
      {
        return _defenseType;
      }
      set
      {
        __isset.defenseType = true;
        this._defenseType = value;
      }
    }

    public string GuardianId
    {
      get
      {
        return _guardianId;
      }
      set
      {
        __isset.guardianId = true;
        this._guardianId = value;
      }
    }

    public List<string> TeamList
    {
      get
      {
        return _teamList;
      }
      set
      {
        __isset.teamList = true;
        this._teamList = value;
      }
    }

    public int CompetitionType
    {
      get
      {
        return _competitionType;
      }
      set
      {
        __isset.competitionType = true;
        this._competitionType = value;
      }
    }

    public string ResurrectionHeroRefId
    {
      get
      {
        return _resurrectionHeroRefId;
      }
      set
      {
        __isset.resurrectionHeroRefId = true;
        this._resurrectionHeroRefId = value;
      }
    }

    public int Result
    {
      get
      {
        return _result;
      }
      set
      {
        __isset.result = true;
        this._result = value;
      }
    }

    public double Damage
    {
      get
      {
        return _damage;
      }
      set
      {
        __isset.damage = true;
        this._damage = value;
      }
    }

    public int Over
    {
      get
      {
        return _over;
      }
      set
      {
        __isset.over = true;
        this._over = value;
      }
    }

    public string ErrorStr
    {
      get
      {
        return _errorStr;
      }
      set
      {
        __isset.errorStr = true;
        this._errorStr = value;
      }
    }

    public Dictionary<string, int> UsedFoods
    {
      get
      {
        return _usedFoods;
      }
      set
      {
        __isset.usedFoods = true;
        this._usedFoods = value;
      }
    }

    public com.model.thrift.game.DGuildBattle GuildBattle
    {
      get
      {
        return _guildBattle;
      }
      set
      {
        __isset.guildBattle = true;
        this._guildBattle = value;
      }
    }

    public com.model.thrift.game.DGuildBattleStrongPoint GuildBattleStrongPoint
    {
      get
      {
        return _guildBattleStrongPoint;
      }
      set
      {
        __isset.guildBattleStrongPoint = true;
        this._guildBattleStrongPoint = value;
      }
    }

    public List<com.model.thrift.game.DGuildBattleStrongPoint> ResGuildBattleStrongPointList
    {
      get
      {
        return _resGuildBattleStrongPointList;
      }
      set
      {
        __isset.resGuildBattleStrongPointList = true;
        this._resGuildBattleStrongPointList = value;
      }
    }

    public com.model.thrift.game.DHero ResHero
    {
      get
      {
        return _resHero;
      }
      set
      {
        __isset.resHero = true;
        this._resHero = value;
      }
    }

    public Dictionary<string, double> TeamHpMap
    {
      get
      {
        return _teamHpMap;
      }
      set
      {
        __isset.teamHpMap = true;
        this._teamHpMap = value;
      }
    }

    public Dictionary<string, double> TeamMpMap
    {
      get
      {
        return _teamMpMap;
      }
      set
      {
        __isset.teamMpMap = true;
        this._teamMpMap = value;
      }
    }

    public com.model.thrift.game.DGuild ResEnemyGuild
    {
      get
      {
        return _resEnemyGuild;
      }
      set
      {
        __isset.resEnemyGuild = true;
        this._resEnemyGuild = value;
      }
    }

    public com.model.thrift.game.DGuild ResGuild
    {
      get
      {
        return _resGuild;
      }
      set
      {
        __isset.resGuild = true;
        this._resGuild = value;
      }
    }

    public com.model.thrift.game.DGuildMember ResGuildMember
    {
      get
      {
        return _resGuildMember;
      }
      set
      {
        __isset.resGuildMember = true;
        this._resGuildMember = value;
      }
    }

    public com.model.thrift.game.DGuardian ResGuardian
    {
      get
      {
        return _resGuardian;
      }
      set
      {
        __isset.resGuardian = true;
        this._resGuardian = value;
      }
    }

    public List<com.model.thrift.game.DGuardian> GuardianList
    {
      get
      {
        return _guardianList;
      }
      set
      {
        __isset.guardianList = true;
        this._guardianList = value;
      }
    }

    public Dictionary<string, double> EnemyTeamHpMap
    {
      get
      {
        return _enemyTeamHpMap;
      }
      set
      {
        __isset.enemyTeamHpMap = true;
        this._enemyTeamHpMap = value;
      }
    }

    public Dictionary<string, double> EnemyTeamMpMap
    {
      get
      {
        return _enemyTeamMpMap;
      }
      set
      {
        __isset.enemyTeamMpMap = true;
        this._enemyTeamMpMap = value;
      }
    }

    public List<com.model.thrift.game.DGuild> GuildBattleRanking
    {
      get
      {
        return _guildBattleRanking;
      }
      set
      {
        __isset.guildBattleRanking = true;
        this._guildBattleRanking = value;
      }
    }

    public com.fennodex.framework.message.common.AwardWrapper ResConsumeAward
    {
      get
      {
        return _resConsumeAward;
      }
      set
      {
        __isset.resConsumeAward = true;
        this._resConsumeAward = value;
      }
    }

    public List<com.model.thrift.game.DFood> ResFoodList
    {
      get
      {
        return _resFoodList;
      }
      set
      {
        __isset.resFoodList = true;
        this._resFoodList = value;
      }
    }

    public Dictionary<string, byte[]> Extension
    {
      get
      {
        return _extension;
      }
      set
      {
        __isset.@extension = true;
        this._extension = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool playerId;
      public bool winnerId;
      public bool pointRefId;
      public bool defenseType;
      public bool guardianId;
      public bool teamList;
      public bool competitionType;
      public bool resurrectionHeroRefId;
      public bool result;
      public bool damage;
      public bool over;
      public bool errorStr;
      public bool usedFoods;
      public bool guildBattle;
      public bool guildBattleStrongPoint;
      public bool resGuildBattleStrongPointList;
      public bool resHero;
      public bool teamHpMap;
      public bool teamMpMap;
      public bool resEnemyGuild;
      public bool resGuild;
      public bool resGuildMember;
      public bool resGuardian;
      public bool guardianList;
      public bool enemyTeamHpMap;
      public bool enemyTeamMpMap;
      public bool guildBattleRanking;
      public bool resConsumeAward;
      public bool resFoodList;
      public bool @extension;
    }

    public MGuildBattleOperation() {
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              OpType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              PlayerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              WinnerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              PointRefId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              DefenseType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              GuardianId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                TeamList = new List<string>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  string _elem2 = null;
                  _elem2 = iprot.ReadString();
                  TeamList.Add(_elem2);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              CompetitionType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              ResurrectionHeroRefId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              Result = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Double) {
              Damage = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              Over = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              ErrorStr = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Map) {
              {
                UsedFoods = new Dictionary<string, int>();
                TMap _map3 = iprot.ReadMapBegin();
                for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
                {
                  string _key5;
                  int _val6;
                  _key5 = iprot.ReadString();
                  _val6 = iprot.ReadI32();
                  UsedFoods[_key5] = _val6;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 101:
            if (field.Type == TType.Struct) {
              GuildBattle = new com.model.thrift.game.DGuildBattle();
              GuildBattle.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 102:
            if (field.Type == TType.Struct) {
              GuildBattleStrongPoint = new com.model.thrift.game.DGuildBattleStrongPoint();
              GuildBattleStrongPoint.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 103:
            if (field.Type == TType.List) {
              {
                ResGuildBattleStrongPointList = new List<com.model.thrift.game.DGuildBattleStrongPoint>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  com.model.thrift.game.DGuildBattleStrongPoint _elem9 = new com.model.thrift.game.DGuildBattleStrongPoint();
                  _elem9 = new com.model.thrift.game.DGuildBattleStrongPoint();
                  _elem9.Read(iprot);
                  ResGuildBattleStrongPointList.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 104:
            if (field.Type == TType.Struct) {
              ResHero = new com.model.thrift.game.DHero();
              ResHero.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 105:
            if (field.Type == TType.Map) {
              {
                TeamHpMap = new Dictionary<string, double>();
                TMap _map10 = iprot.ReadMapBegin();
                for( int _i11 = 0; _i11 < _map10.Count; ++_i11)
                {
                  string _key12;
                  double _val13;
                  _key12 = iprot.ReadString();
                  _val13 = iprot.ReadDouble();
                  TeamHpMap[_key12] = _val13;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 106:
            if (field.Type == TType.Map) {
              {
                TeamMpMap = new Dictionary<string, double>();
                TMap _map14 = iprot.ReadMapBegin();
                for( int _i15 = 0; _i15 < _map14.Count; ++_i15)
                {
                  string _key16;
                  double _val17;
                  _key16 = iprot.ReadString();
                  _val17 = iprot.ReadDouble();
                  TeamMpMap[_key16] = _val17;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 107:
            if (field.Type == TType.Struct) {
              ResEnemyGuild = new com.model.thrift.game.DGuild();
              ResEnemyGuild.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 108:
            if (field.Type == TType.Struct) {
              ResGuild = new com.model.thrift.game.DGuild();
              ResGuild.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 109:
            if (field.Type == TType.Struct) {
              ResGuildMember = new com.model.thrift.game.DGuildMember();
              ResGuildMember.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 110:
            if (field.Type == TType.Struct) {
              ResGuardian = new com.model.thrift.game.DGuardian();
              ResGuardian.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 111:
            if (field.Type == TType.List) {
              {
                GuardianList = new List<com.model.thrift.game.DGuardian>();
                TList _list18 = iprot.ReadListBegin();
                for( int _i19 = 0; _i19 < _list18.Count; ++_i19)
                {
                  com.model.thrift.game.DGuardian _elem20 = new com.model.thrift.game.DGuardian();
                  _elem20 = new com.model.thrift.game.DGuardian();
                  _elem20.Read(iprot);
                  GuardianList.Add(_elem20);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 112:
            if (field.Type == TType.Map) {
              {
                EnemyTeamHpMap = new Dictionary<string, double>();
                TMap _map21 = iprot.ReadMapBegin();
                for( int _i22 = 0; _i22 < _map21.Count; ++_i22)
                {
                  string _key23;
                  double _val24;
                  _key23 = iprot.ReadString();
                  _val24 = iprot.ReadDouble();
                  EnemyTeamHpMap[_key23] = _val24;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 113:
            if (field.Type == TType.Map) {
              {
                EnemyTeamMpMap = new Dictionary<string, double>();
                TMap _map25 = iprot.ReadMapBegin();
                for( int _i26 = 0; _i26 < _map25.Count; ++_i26)
                {
                  string _key27;
                  double _val28;
                  _key27 = iprot.ReadString();
                  _val28 = iprot.ReadDouble();
                  EnemyTeamMpMap[_key27] = _val28;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 114:
            if (field.Type == TType.List) {
              {
                GuildBattleRanking = new List<com.model.thrift.game.DGuild>();
                TList _list29 = iprot.ReadListBegin();
                for( int _i30 = 0; _i30 < _list29.Count; ++_i30)
                {
                  com.model.thrift.game.DGuild _elem31 = new com.model.thrift.game.DGuild();
                  _elem31 = new com.model.thrift.game.DGuild();
                  _elem31.Read(iprot);
                  GuildBattleRanking.Add(_elem31);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 115:
            if (field.Type == TType.Struct) {
              ResConsumeAward = new com.fennodex.framework.message.common.AwardWrapper();
              ResConsumeAward.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 116:
            if (field.Type == TType.List) {
              {
                ResFoodList = new List<com.model.thrift.game.DFood>();
                TList _list32 = iprot.ReadListBegin();
                for( int _i33 = 0; _i33 < _list32.Count; ++_i33)
                {
                  com.model.thrift.game.DFood _elem34 = new com.model.thrift.game.DFood();
                  _elem34 = new com.model.thrift.game.DFood();
                  _elem34.Read(iprot);
                  ResFoodList.Add(_elem34);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map35 = iprot.ReadMapBegin();
                for( int _i36 = 0; _i36 < _map35.Count; ++_i36)
                {
                  string _key37;
                  byte[] _val38;
                  _key37 = iprot.ReadString();
                  _val38 = iprot.ReadBinary();
                  Extension[_key37] = _val38;
                }
                iprot.ReadMapEnd();
              }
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
      TStruct struc = new TStruct("MGuildBattleOperation");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.opType) {
        field.Name = "opType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpType);
        oprot.WriteFieldEnd();
      }
      if (PlayerId != null && __isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (WinnerId != null && __isset.winnerId) {
        field.Name = "winnerId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WinnerId);
        oprot.WriteFieldEnd();
      }
      if (PointRefId != null && __isset.pointRefId) {
        field.Name = "pointRefId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PointRefId);
        oprot.WriteFieldEnd();
      }
      if (__isset.defenseType) {
        field.Name = "defenseType";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DefenseType);
        oprot.WriteFieldEnd();
      }
      if (GuardianId != null && __isset.guardianId) {
        field.Name = "guardianId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GuardianId);
        oprot.WriteFieldEnd();
      }
      if (TeamList != null && __isset.teamList) {
        field.Name = "teamList";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, TeamList.Count));
          foreach (string _iter39 in TeamList)
          {
            oprot.WriteString(_iter39);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.competitionType) {
        field.Name = "competitionType";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CompetitionType);
        oprot.WriteFieldEnd();
      }
      if (ResurrectionHeroRefId != null && __isset.resurrectionHeroRefId) {
        field.Name = "resurrectionHeroRefId";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ResurrectionHeroRefId);
        oprot.WriteFieldEnd();
      }
      if (__isset.result) {
        field.Name = "result";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Result);
        oprot.WriteFieldEnd();
      }
      if (__isset.damage) {
        field.Name = "damage";
        field.Type = TType.Double;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Damage);
        oprot.WriteFieldEnd();
      }
      if (__isset.over) {
        field.Name = "over";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Over);
        oprot.WriteFieldEnd();
      }
      if (ErrorStr != null && __isset.errorStr) {
        field.Name = "errorStr";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ErrorStr);
        oprot.WriteFieldEnd();
      }
      if (UsedFoods != null && __isset.usedFoods) {
        field.Name = "usedFoods";
        field.Type = TType.Map;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, UsedFoods.Count));
          foreach (string _iter40 in UsedFoods.Keys)
          {
            oprot.WriteString(_iter40);
            oprot.WriteI32(UsedFoods[_iter40]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GuildBattle != null && __isset.guildBattle) {
        field.Name = "guildBattle";
        field.Type = TType.Struct;
        field.ID = 101;
        oprot.WriteFieldBegin(field);
        GuildBattle.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GuildBattleStrongPoint != null && __isset.guildBattleStrongPoint) {
        field.Name = "guildBattleStrongPoint";
        field.Type = TType.Struct;
        field.ID = 102;
        oprot.WriteFieldBegin(field);
        GuildBattleStrongPoint.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGuildBattleStrongPointList != null && __isset.resGuildBattleStrongPointList) {
        field.Name = "resGuildBattleStrongPointList";
        field.Type = TType.List;
        field.ID = 103;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResGuildBattleStrongPointList.Count));
          foreach (com.model.thrift.game.DGuildBattleStrongPoint _iter41 in ResGuildBattleStrongPointList)
          {
            _iter41.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResHero != null && __isset.resHero) {
        field.Name = "resHero";
        field.Type = TType.Struct;
        field.ID = 104;
        oprot.WriteFieldBegin(field);
        ResHero.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TeamHpMap != null && __isset.teamHpMap) {
        field.Name = "teamHpMap";
        field.Type = TType.Map;
        field.ID = 105;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Double, TeamHpMap.Count));
          foreach (string _iter42 in TeamHpMap.Keys)
          {
            oprot.WriteString(_iter42);
            oprot.WriteDouble(TeamHpMap[_iter42]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TeamMpMap != null && __isset.teamMpMap) {
        field.Name = "teamMpMap";
        field.Type = TType.Map;
        field.ID = 106;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Double, TeamMpMap.Count));
          foreach (string _iter43 in TeamMpMap.Keys)
          {
            oprot.WriteString(_iter43);
            oprot.WriteDouble(TeamMpMap[_iter43]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResEnemyGuild != null && __isset.resEnemyGuild) {
        field.Name = "resEnemyGuild";
        field.Type = TType.Struct;
        field.ID = 107;
        oprot.WriteFieldBegin(field);
        ResEnemyGuild.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGuild != null && __isset.resGuild) {
        field.Name = "resGuild";
        field.Type = TType.Struct;
        field.ID = 108;
        oprot.WriteFieldBegin(field);
        ResGuild.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGuildMember != null && __isset.resGuildMember) {
        field.Name = "resGuildMember";
        field.Type = TType.Struct;
        field.ID = 109;
        oprot.WriteFieldBegin(field);
        ResGuildMember.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGuardian != null && __isset.resGuardian) {
        field.Name = "resGuardian";
        field.Type = TType.Struct;
        field.ID = 110;
        oprot.WriteFieldBegin(field);
        ResGuardian.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GuardianList != null && __isset.guardianList) {
        field.Name = "guardianList";
        field.Type = TType.List;
        field.ID = 111;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GuardianList.Count));
          foreach (com.model.thrift.game.DGuardian _iter44 in GuardianList)
          {
            _iter44.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EnemyTeamHpMap != null && __isset.enemyTeamHpMap) {
        field.Name = "enemyTeamHpMap";
        field.Type = TType.Map;
        field.ID = 112;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Double, EnemyTeamHpMap.Count));
          foreach (string _iter45 in EnemyTeamHpMap.Keys)
          {
            oprot.WriteString(_iter45);
            oprot.WriteDouble(EnemyTeamHpMap[_iter45]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EnemyTeamMpMap != null && __isset.enemyTeamMpMap) {
        field.Name = "enemyTeamMpMap";
        field.Type = TType.Map;
        field.ID = 113;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Double, EnemyTeamMpMap.Count));
          foreach (string _iter46 in EnemyTeamMpMap.Keys)
          {
            oprot.WriteString(_iter46);
            oprot.WriteDouble(EnemyTeamMpMap[_iter46]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GuildBattleRanking != null && __isset.guildBattleRanking) {
        field.Name = "guildBattleRanking";
        field.Type = TType.List;
        field.ID = 114;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GuildBattleRanking.Count));
          foreach (com.model.thrift.game.DGuild _iter47 in GuildBattleRanking)
          {
            _iter47.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResConsumeAward != null && __isset.resConsumeAward) {
        field.Name = "resConsumeAward";
        field.Type = TType.Struct;
        field.ID = 115;
        oprot.WriteFieldBegin(field);
        ResConsumeAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResFoodList != null && __isset.resFoodList) {
        field.Name = "resFoodList";
        field.Type = TType.List;
        field.ID = 116;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResFoodList.Count));
          foreach (com.model.thrift.game.DFood _iter48 in ResFoodList)
          {
            _iter48.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.@extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter49 in Extension.Keys)
          {
            oprot.WriteString(_iter49);
            oprot.WriteBinary(Extension[_iter49]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MGuildBattleOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(",WinnerId: ");
      __sb.Append(WinnerId);
      __sb.Append(",PointRefId: ");
      __sb.Append(PointRefId);
      __sb.Append(",DefenseType: ");
      __sb.Append(DefenseType);
      __sb.Append(",GuardianId: ");
      __sb.Append(GuardianId);
      __sb.Append(",TeamList: ");
      __sb.Append(TeamList);
      __sb.Append(",CompetitionType: ");
      __sb.Append(CompetitionType);
      __sb.Append(",ResurrectionHeroRefId: ");
      __sb.Append(ResurrectionHeroRefId);
      __sb.Append(",Result: ");
      __sb.Append(Result);
      __sb.Append(",Damage: ");
      __sb.Append(Damage);
      __sb.Append(",Over: ");
      __sb.Append(Over);
      __sb.Append(",ErrorStr: ");
      __sb.Append(ErrorStr);
      __sb.Append(",UsedFoods: ");
      __sb.Append(UsedFoods);
      __sb.Append(",GuildBattle: ");
      __sb.Append(GuildBattle== null ? "<null>" : GuildBattle.ToString());
      __sb.Append(",GuildBattleStrongPoint: ");
      __sb.Append(GuildBattleStrongPoint== null ? "<null>" : GuildBattleStrongPoint.ToString());
      __sb.Append(",ResGuildBattleStrongPointList: ");
      __sb.Append(ResGuildBattleStrongPointList);
      __sb.Append(",ResHero: ");
      __sb.Append(ResHero== null ? "<null>" : ResHero.ToString());
      __sb.Append(",TeamHpMap: ");
      __sb.Append(TeamHpMap);
      __sb.Append(",TeamMpMap: ");
      __sb.Append(TeamMpMap);
      __sb.Append(",ResEnemyGuild: ");
      __sb.Append(ResEnemyGuild== null ? "<null>" : ResEnemyGuild.ToString());
      __sb.Append(",ResGuild: ");
      __sb.Append(ResGuild== null ? "<null>" : ResGuild.ToString());
      __sb.Append(",ResGuildMember: ");
      __sb.Append(ResGuildMember== null ? "<null>" : ResGuildMember.ToString());
      __sb.Append(",ResGuardian: ");
      __sb.Append(ResGuardian== null ? "<null>" : ResGuardian.ToString());
      __sb.Append(",GuardianList: ");
      __sb.Append(GuardianList);
      __sb.Append(",EnemyTeamHpMap: ");
      __sb.Append(EnemyTeamHpMap);
      __sb.Append(",EnemyTeamMpMap: ");
      __sb.Append(EnemyTeamMpMap);
      __sb.Append(",GuildBattleRanking: ");
      __sb.Append(GuildBattleRanking);
      __sb.Append(",ResConsumeAward: ");
      __sb.Append(ResConsumeAward== null ? "<null>" : ResConsumeAward.ToString());
      __sb.Append(",ResFoodList: ");
      __sb.Append(ResFoodList);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
