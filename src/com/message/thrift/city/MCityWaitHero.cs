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
  /// Operation codes of MCityWaitHero.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MCityWaitHeroConstants {
    public static int GET_WAIT_HERO = 1;
    public static int GET_ASSIST_HERO = 2;
  }
  /// <summary>
  /// Takes the hero waiting at the home guide NPC: a summoned hero goes to a building of the city
  /// (Pos, ResBuilding) or to the hero bag, an assist hero goes to help in the dungeon DungeonId
  /// (ResDungeon); the reply carries the changed city, hero, bag and hero chips.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MCityWaitHero : TBase
  {
    private int _opType;
    private string _cityId;
    private string _dungeonId;
    private int _pos;
    private com.model.thrift.game.DCity _resCity;
    private com.model.thrift.game.DHero _resHero;
    private com.model.thrift.game.DBuilding _resBuilding;
    private com.model.thrift.game.DDungeon _resDungeon;
    private com.model.thrift.game.DBag _resBag;
    private List<com.model.thrift.game.DChip> _heroChipList;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool cityId;
      public bool dungeonId;
      public bool pos;
      public bool resCity;
      public bool resHero;
      public bool resBuilding;
      public bool resDungeon;
      public bool resBag;
      public bool heroChipList;
      public bool extension;
    }

    public MCityWaitHero() {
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

    public int Pos
    {
      get
      {
        return _pos;
      }
      set
      {
        __isset.pos = true;
        this._pos = value;
      }
    }

    public com.model.thrift.game.DCity ResCity
    {
      get
      {
        return _resCity;
      }
      set
      {
        __isset.resCity = true;
        this._resCity = value;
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

    public com.model.thrift.game.DBuilding ResBuilding
    {
      get
      {
        return _resBuilding;
      }
      set
      {
        __isset.resBuilding = true;
        this._resBuilding = value;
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

    public com.model.thrift.game.DBag ResBag
    {
      get
      {
        return _resBag;
      }
      set
      {
        __isset.resBag = true;
        this._resBag = value;
      }
    }

    public List<com.model.thrift.game.DChip> HeroChipList
    {
      get
      {
        return _heroChipList;
      }
      set
      {
        __isset.heroChipList = true;
        this._heroChipList = value;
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
              DungeonId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Pos = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              ResCity = new com.model.thrift.game.DCity();
              ResCity.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              ResHero = new com.model.thrift.game.DHero();
              ResHero.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ResBuilding = new com.model.thrift.game.DBuilding();
              ResBuilding.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              ResDungeon = new com.model.thrift.game.DDungeon();
              ResDungeon.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              ResBag = new com.model.thrift.game.DBag();
              ResBag.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                HeroChipList = new List<com.model.thrift.game.DChip>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DChip _elem3;
                  _elem3 = new com.model.thrift.game.DChip();
                  _elem3.Read(iprot);
                  HeroChipList.Add(_elem3);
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
                TMap _map4 = iprot.ReadMapBegin();
                for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  string _key6;
                  byte[] _val7;
                  _key6 = iprot.ReadString();
                  _val7 = iprot.ReadBinary();
                  Extension[_key6] = _val7;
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
      TStruct struc = new TStruct("MCityWaitHero");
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
      if (DungeonId != null && __isset.dungeonId) {
        field.Name = "dungeonId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DungeonId);
        oprot.WriteFieldEnd();
      }
      if (__isset.pos) {
        field.Name = "pos";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Pos);
        oprot.WriteFieldEnd();
      }
      if (ResCity != null && __isset.resCity) {
        field.Name = "resCity";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        ResCity.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResHero != null && __isset.resHero) {
        field.Name = "resHero";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        ResHero.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResBuilding != null && __isset.resBuilding) {
        field.Name = "resBuilding";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ResBuilding.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResDungeon != null && __isset.resDungeon) {
        field.Name = "resDungeon";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        ResDungeon.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResBag != null && __isset.resBag) {
        field.Name = "resBag";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        ResBag.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (HeroChipList != null && __isset.heroChipList) {
        field.Name = "heroChipList";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, HeroChipList.Count));
          foreach (com.model.thrift.game.DChip _iter8 in HeroChipList)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter9 in Extension.Keys)
          {
            oprot.WriteString(_iter9);
            oprot.WriteBinary(Extension[_iter9]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MCityWaitHero(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",CityId: ");
      __sb.Append(CityId);
      __sb.Append(",DungeonId: ");
      __sb.Append(DungeonId);
      __sb.Append(",Pos: ");
      __sb.Append(Pos);
      __sb.Append(",ResCity: ");
      __sb.Append((ResCity == null) ? "<null>" : ResCity.ToString());
      __sb.Append(",ResHero: ");
      __sb.Append((ResHero == null) ? "<null>" : ResHero.ToString());
      __sb.Append(",ResBuilding: ");
      __sb.Append((ResBuilding == null) ? "<null>" : ResBuilding.ToString());
      __sb.Append(",ResDungeon: ");
      __sb.Append((ResDungeon == null) ? "<null>" : ResDungeon.ToString());
      __sb.Append(",ResBag: ");
      __sb.Append((ResBag == null) ? "<null>" : ResBag.ToString());
      __sb.Append(",HeroChipList: ");
      __sb.Append(HeroChipList);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
