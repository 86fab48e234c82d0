using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.battle
{
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MEnterBattle : TBase
  {
    private List<string> _teamList;
    private string _levelId;
    private int _opType;
    private string _dungeonId;
    private Dictionary<string, int> _usedFoods;
    private com.model.thrift.game.DLevel _resLevel;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private com.model.thrift.game.DCity _resCityProfile;
    private com.model.thrift.game.DGuildMember _resGuildMember;
    private com.model.thrift.game.DFoodCity _resFoodCity;
    private List<com.model.thrift.game.DFood> _resFoodList;
    private Dictionary<string, byte[]> _extension;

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

    public string DungeonId
    {
      get
      {
        return _dungeonId;
      }
      set
      {
        __isset.dungeonId = true;
        this._dungeonId = value;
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

    public com.model.thrift.game.DLevel ResLevel
    {
      get
      {
        return _resLevel;
      }
      set
      {
        __isset.resLevel = true;
        this._resLevel = value;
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

    public com.model.thrift.game.DCity ResCityProfile
    {
      get
      {
        return _resCityProfile;
      }
      set
      {
        __isset.resCityProfile = true;
        this._resCityProfile = value;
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

    public com.model.thrift.game.DFoodCity ResFoodCity
    {
      get
      {
        return _resFoodCity;
      }
      set
      {
        __isset.resFoodCity = true;
        this._resFoodCity = value;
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
      public bool teamList;
      public bool levelId;
      public bool opType;
      public bool dungeonId;
      public bool usedFoods;
      public bool resLevel;
      public bool resPlayerProfile;
      public bool resCityProfile;
      public bool resGuildMember;
      public bool resFoodCity;
      public bool resFoodList;
      public bool @extension;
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
            if (field.Type == TType.List) {
              {
                TeamList = new List<string>();
                TList _list420 = iprot.ReadListBegin();
                for( int _i421 = 0; _i421 < _list420.Count; ++_i421)
                {
                  string _elem422;
                  _elem422 = iprot.ReadString();
                  TeamList.Add(_elem422);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              LevelId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              OpType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              DungeonId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              {
                UsedFoods = new Dictionary<string, int>();
                TMap _map423 = iprot.ReadMapBegin();
                for( int _i424 = 0; _i424 < _map423.Count; ++_i424)
                {
                  string _key425;
                  int _val426;
                  _key425 = iprot.ReadString();
                  _val426 = iprot.ReadI32();
                  UsedFoods[_key425] = _val426;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 101:
            if (field.Type == TType.Struct) {
              ResLevel = new com.model.thrift.game.DLevel();
              ResLevel.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 102:
            if (field.Type == TType.Struct) {
              ResPlayerProfile = new com.model.thrift.game.DPlayerProfile();
              ResPlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 103:
            if (field.Type == TType.Struct) {
              ResCityProfile = new com.model.thrift.game.DCity();
              ResCityProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 104:
            if (field.Type == TType.Struct) {
              ResGuildMember = new com.model.thrift.game.DGuildMember();
              ResGuildMember.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 105:
            if (field.Type == TType.Struct) {
              ResFoodCity = new com.model.thrift.game.DFoodCity();
              ResFoodCity.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 106:
            if (field.Type == TType.List) {
              {
                ResFoodList = new List<com.model.thrift.game.DFood>();
                TList _list427 = iprot.ReadListBegin();
                for( int _i428 = 0; _i428 < _list427.Count; ++_i428)
                {
                  com.model.thrift.game.DFood _elem429;
                  _elem429 = new com.model.thrift.game.DFood();
                  _elem429.Read(iprot);
                  ResFoodList.Add(_elem429);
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
                TMap _map430 = iprot.ReadMapBegin();
                for( int _i431 = 0; _i431 < _map430.Count; ++_i431)
                {
                  string _key432;
                  byte[] _val433;
                  _key432 = iprot.ReadString();
                  _val433 = iprot.ReadBinary();
                  Extension[_key432] = _val433;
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
      TStruct struc = new TStruct("MEnterBattle");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (TeamList != null && __isset.teamList) {
        field.Name = "teamList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, TeamList.Count));
          foreach (string _iter434 in TeamList)
          {
            oprot.WriteString(_iter434);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LevelId != null && __isset.levelId) {
        field.Name = "levelId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LevelId);
        oprot.WriteFieldEnd();
      }
      if (__isset.opType) {
        field.Name = "opType";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpType);
        oprot.WriteFieldEnd();
      }
      if (DungeonId != null && __isset.dungeonId) {
        field.Name = "dungeonId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DungeonId);
        oprot.WriteFieldEnd();
      }
      if (UsedFoods != null && __isset.usedFoods) {
        field.Name = "usedFoods";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, UsedFoods.Count));
          foreach (string _iter435 in UsedFoods.Keys)
          {
            oprot.WriteString(_iter435);
            oprot.WriteI32(UsedFoods[_iter435]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResLevel != null && __isset.resLevel) {
        field.Name = "resLevel";
        field.Type = TType.Struct;
        field.ID = 101;
        oprot.WriteFieldBegin(field);
        ResLevel.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPlayerProfile != null && __isset.resPlayerProfile) {
        field.Name = "resPlayerProfile";
        field.Type = TType.Struct;
        field.ID = 102;
        oprot.WriteFieldBegin(field);
        ResPlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResCityProfile != null && __isset.resCityProfile) {
        field.Name = "resCityProfile";
        field.Type = TType.Struct;
        field.ID = 103;
        oprot.WriteFieldBegin(field);
        ResCityProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGuildMember != null && __isset.resGuildMember) {
        field.Name = "resGuildMember";
        field.Type = TType.Struct;
        field.ID = 104;
        oprot.WriteFieldBegin(field);
        ResGuildMember.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResFoodCity != null && __isset.resFoodCity) {
        field.Name = "resFoodCity";
        field.Type = TType.Struct;
        field.ID = 105;
        oprot.WriteFieldBegin(field);
        ResFoodCity.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResFoodList != null && __isset.resFoodList) {
        field.Name = "resFoodList";
        field.Type = TType.List;
        field.ID = 106;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResFoodList.Count));
          foreach (com.model.thrift.game.DFood _iter436 in ResFoodList)
          {
            _iter436.Write(oprot);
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
          foreach (string _iter437 in Extension.Keys)
          {
            oprot.WriteString(_iter437);
            oprot.WriteBinary(Extension[_iter437]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MEnterBattle(");
      __sb.Append("TeamList: ");
      __sb.Append(TeamList);
      __sb.Append(",LevelId: ");
      __sb.Append(LevelId);
      __sb.Append(",OpType: ");
      __sb.Append(OpType);
      __sb.Append(",DungeonId: ");
      __sb.Append(DungeonId);
      __sb.Append(",UsedFoods: ");
      __sb.Append(UsedFoods);
      __sb.Append(",ResLevel: ");
      __sb.Append(ResLevel== null ? "<null>" : ResLevel.ToString());
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append(ResPlayerProfile== null ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",ResCityProfile: ");
      __sb.Append(ResCityProfile== null ? "<null>" : ResCityProfile.ToString());
      __sb.Append(",ResGuildMember: ");
      __sb.Append(ResGuildMember== null ? "<null>" : ResGuildMember.ToString());
      __sb.Append(",ResFoodCity: ");
      __sb.Append(ResFoodCity== null ? "<null>" : ResFoodCity.ToString());
      __sb.Append(",ResFoodList: ");
      __sb.Append(ResFoodList);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
