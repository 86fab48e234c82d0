using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.battle
{
  /// <summary>
  /// Reports the end of a world-level fight, won or lost (OpType, see MFinishBattleConstants), with
  /// the team's remaining health and mana and the monsters' health; the reply carries the award
  /// and the updated player, city, heroes, levels, sky level and dungeon.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MFinishBattle : TBase
  {
    private int _opType;
    private string _cityId;
    private string _levelId;
    private long _startTime;
    private long _endTime;
    private Dictionary<string, double> _teamHpMap;
    private Dictionary<string, double> _teamMpMap;
    private Dictionary<string, double> _monsterHpMap;
    private com.fennodex.framework.message.common.AwardWrapper _award;
    private com.model.thrift.game.DCity _cityProfile;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private List<com.model.thrift.game.DHero> _resHeroList;
    private List<com.model.thrift.game.DLevel> _resLevelList;
    private com.model.thrift.game.DSkyland _resSkyLevel;
    private com.model.thrift.game.DDungeon _resDungeon;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool cityId;
      public bool levelId;
      public bool startTime;
      public bool endTime;
      public bool teamHpMap;
      public bool teamMpMap;
      public bool monsterHpMap;
      public bool award;
      public bool cityProfile;
      public bool resPlayerProfile;
      public bool resHeroList;
      public bool resLevelList;
      public bool resSkyLevel;
      public bool resDungeon;
      public bool extension;
    }

    public MFinishBattle() {
    }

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

    public string CityId
    {
      get
      {
        return _cityId;
      }
      set
      {
        __isset.cityId = true;
        this._cityId = value;
      }
    }

    public string LevelId
    {
      get
      {
        return _levelId;
      }
      set
      {
        __isset.levelId = true;
        this._levelId = value;
      }
    }

    public long StartTime
    {
      get
      {
        return _startTime;
      }
      set
      {
        __isset.startTime = true;
        this._startTime = value;
      }
    }

    public long EndTime
    {
      get
      {
        return _endTime;
      }
      set
      {
        __isset.endTime = true;
        this._endTime = value;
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

    public Dictionary<string, double> MonsterHpMap
    {
      get
      {
        return _monsterHpMap;
      }
      set
      {
        __isset.monsterHpMap = true;
        this._monsterHpMap = value;
      }
    }

    public com.fennodex.framework.message.common.AwardWrapper Award
    {
      get
      {
        return _award;
      }
      set
      {
        __isset.award = true;
        this._award = value;
      }
    }

    public com.model.thrift.game.DCity CityProfile
    {
      get
      {
        return _cityProfile;
      }
      set
      {
        __isset.cityProfile = true;
        this._cityProfile = value;
      }
    }

    public com.model.thrift.game.DPlayerProfile ResPlayerProfile
    {
      get
      {
        return _resPlayerProfile;
      }
      set
      {
        __isset.resPlayerProfile = true;
        this._resPlayerProfile = value;
      }
    }

    public List<com.model.thrift.game.DHero> ResHeroList
    {
      get
      {
        return _resHeroList;
      }
      set
      {
        __isset.resHeroList = true;
        this._resHeroList = value;
      }
    }

    public List<com.model.thrift.game.DLevel> ResLevelList
    {
      get
      {
        return _resLevelList;
      }
      set
      {
        __isset.resLevelList = true;
        this._resLevelList = value;
      }
    }

    public com.model.thrift.game.DSkyland ResSkyLevel
    {
      get
      {
        return _resSkyLevel;
      }
      set
      {
        __isset.resSkyLevel = true;
        this._resSkyLevel = value;
      }
    }

    public com.model.thrift.game.DDungeon ResDungeon
    {
      get
      {
        return _resDungeon;
      }
      set
      {
        __isset.resDungeon = true;
        this._resDungeon = value;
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
        __isset.extension = true;
        this._extension = value;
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
            if (field.Type == TType.I32) {
              OpType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              CityId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              LevelId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              StartTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              EndTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Map) {
              {
                TeamHpMap = new Dictionary<string, double>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  double _val4;
                  _key3 = iprot.ReadString();
                  _val4 = iprot.ReadDouble();
                  TeamHpMap[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              {
                TeamMpMap = new Dictionary<string, double>();
                TMap _map5 = iprot.ReadMapBegin();
                for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  string _key7;
                  double _val8;
                  _key7 = iprot.ReadString();
                  _val8 = iprot.ReadDouble();
                  TeamMpMap[_key7] = _val8;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Map) {
              {
                MonsterHpMap = new Dictionary<string, double>();
                TMap _map9 = iprot.ReadMapBegin();
                for( int _i10 = 0; _i10 < _map9.Count; ++_i10)
                {
                  string _key11;
                  double _val12;
                  _key11 = iprot.ReadString();
                  _val12 = iprot.ReadDouble();
                  MonsterHpMap[_key11] = _val12;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              Award = new com.fennodex.framework.message.common.AwardWrapper();
              Award.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              CityProfile = new com.model.thrift.game.DCity();
              CityProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              ResPlayerProfile = new com.model.thrift.game.DPlayerProfile();
              ResPlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              {
                ResHeroList = new List<com.model.thrift.game.DHero>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  com.model.thrift.game.DHero _elem15;
                  _elem15 = new com.model.thrift.game.DHero();
                  _elem15.Read(iprot);
                  ResHeroList.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              {
                ResLevelList = new List<com.model.thrift.game.DLevel>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  com.model.thrift.game.DLevel _elem18;
                  _elem18 = new com.model.thrift.game.DLevel();
                  _elem18.Read(iprot);
                  ResLevelList.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              ResSkyLevel = new com.model.thrift.game.DSkyland();
              ResSkyLevel.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Struct) {
              ResDungeon = new com.model.thrift.game.DDungeon();
              ResDungeon.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map19 = iprot.ReadMapBegin();
                for( int _i20 = 0; _i20 < _map19.Count; ++_i20)
                {
                  string _key21;
                  byte[] _val22;
                  _key21 = iprot.ReadString();
                  _val22 = iprot.ReadBinary();
                  Extension[_key21] = _val22;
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
      TStruct struc = new TStruct("MFinishBattle");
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
      if (CityId != null && __isset.cityId) {
        field.Name = "cityId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CityId);
        oprot.WriteFieldEnd();
      }
      if (LevelId != null && __isset.levelId) {
        field.Name = "levelId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LevelId);
        oprot.WriteFieldEnd();
      }
      if (__isset.startTime) {
        field.Name = "startTime";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(StartTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.endTime) {
        field.Name = "endTime";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(EndTime);
        oprot.WriteFieldEnd();
      }
      if (TeamHpMap != null && __isset.teamHpMap) {
        field.Name = "teamHpMap";
        field.Type = TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Double, TeamHpMap.Count));
          foreach (string _iter23 in TeamHpMap.Keys)
          {
            oprot.WriteString(_iter23);
            oprot.WriteDouble(TeamHpMap[_iter23]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TeamMpMap != null && __isset.teamMpMap) {
        field.Name = "teamMpMap";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Double, TeamMpMap.Count));
          foreach (string _iter24 in TeamMpMap.Keys)
          {
            oprot.WriteString(_iter24);
            oprot.WriteDouble(TeamMpMap[_iter24]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MonsterHpMap != null && __isset.monsterHpMap) {
        field.Name = "monsterHpMap";
        field.Type = TType.Map;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Double, MonsterHpMap.Count));
          foreach (string _iter25 in MonsterHpMap.Keys)
          {
            oprot.WriteString(_iter25);
            oprot.WriteDouble(MonsterHpMap[_iter25]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CityProfile != null && __isset.cityProfile) {
        field.Name = "cityProfile";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        CityProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPlayerProfile != null && __isset.resPlayerProfile) {
        field.Name = "resPlayerProfile";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        ResPlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResHeroList != null && __isset.resHeroList) {
        field.Name = "resHeroList";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResHeroList.Count));
          foreach (com.model.thrift.game.DHero _iter26 in ResHeroList)
          {
            _iter26.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResLevelList != null && __isset.resLevelList) {
        field.Name = "resLevelList";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResLevelList.Count));
          foreach (com.model.thrift.game.DLevel _iter27 in ResLevelList)
          {
            _iter27.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResSkyLevel != null && __isset.resSkyLevel) {
        field.Name = "resSkyLevel";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        ResSkyLevel.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResDungeon != null && __isset.resDungeon) {
        field.Name = "resDungeon";
        field.Type = TType.Struct;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        ResDungeon.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter28 in Extension.Keys)
          {
            oprot.WriteString(_iter28);
            oprot.WriteBinary(Extension[_iter28]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MFinishBattle(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",CityId: ");
      __sb.Append(CityId);
      __sb.Append(",LevelId: ");
      __sb.Append(LevelId);
      __sb.Append(",StartTime: ");
      __sb.Append(StartTime);
      __sb.Append(",EndTime: ");
      __sb.Append(EndTime);
      __sb.Append(",TeamHpMap: ");
      __sb.Append(TeamHpMap);
      __sb.Append(",TeamMpMap: ");
      __sb.Append(TeamMpMap);
      __sb.Append(",MonsterHpMap: ");
      __sb.Append(MonsterHpMap);
      __sb.Append(",Award: ");
      __sb.Append((Award == null) ? "<null>" : Award.ToString());
      __sb.Append(",CityProfile: ");
      __sb.Append((CityProfile == null) ? "<null>" : CityProfile.ToString());
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append((ResPlayerProfile == null) ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",ResHeroList: ");
      __sb.Append(ResHeroList);
      __sb.Append(",ResLevelList: ");
      __sb.Append(ResLevelList);
      __sb.Append(",ResSkyLevel: ");
      __sb.Append((ResSkyLevel == null) ? "<null>" : ResSkyLevel.ToString());
      __sb.Append(",ResDungeon: ");
      __sb.Append((ResDungeon == null) ? "<null>" : ResDungeon.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
