/*
 * Carries twelve optional fields and moves them across an Apache Thrift protocol. Each property
 * setter stores its value and raises the matching flag in __isset. Write emits only flagged
 * fields, and for reference types only non-null ones, in ascending field-ID order, then a stop
 * marker. Read walks the fields until the stop marker, dispatches on field ID, checks the wire
 * type, and assigns through the setters so the same flags are raised on the receiving instance.
 * The nested DVip, DFoodCity, AwardWrapper and DHero structs read and write themselves through
 * their own Read and Write, called from here.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.city
{
  [Serializable]
  public class MFoodWildBattle : TBase
  {
    /// <summary>
    /// Backing fields. The properties below are the only code here that raises the __isset flags,
    /// so assigning these fields directly leaves the flag false and Write will not send the value.
    /// </summary>
    private int _opType;
    private int _attributeType;
    private int _battleResult;
    /// <summary>
    /// Keyed by string, one double per key. Read fills it entry by entry, so a key repeated on the
    /// wire keeps the last value read.
    /// </summary>
    private Dictionary<string, double> _teamHpMap;
    private Dictionary<string, double> _teamMpMap;
    private double _monsterHpPercent;
    private com.model.thrift.game.DVip _resVipData;
    private com.model.thrift.game.DFoodCity _resFoodCity;
    private com.fennodex.framework.message.common.AwardWrapper _award;
    private List<com.model.thrift.game.DHero> _resHeroList;
    private int _wildState;
    /// <summary>
    /// Field 1000 maps string keys to raw byte arrays. Values go through WriteBinary and
    /// ReadBinary, so the bytes are passed as they are.
    /// </summary>
    private Dictionary<string, byte[]> _extension;

    /// <summary>
    /// This is a public struct, so copying it copies the flags. A fresh instance starts with every
    /// flag false. Clearing a flag here stops Write from sending that field, but the stored value
    /// stays unchanged.
    /// </summary>
    public Isset __isset;

    public MFoodWildBattle() {
    }

    public int OpType
    {
      get
      {
        return _opType;
      }
      set
      {
        // The flag is raised even when the value is 0. Write sends any flagged value-type field,
        // so assigning 0 sends 0, while never assigning it omits the field.
        __isset.opType = true;
        this._opType = value;
      }
    }

    public int AttributeType
    {
      get
      {
        return _attributeType;
      }
      set
      {
        __isset.attributeType = true;
        this._attributeType = value;
      }
    }

    public int BattleResult
    {
      get
      {
        return _battleResult;
      }
      set
      {
        __isset.battleResult = true;
        this._battleResult = value;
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

    public double MonsterHpPercent
    {
      get
      {
        return _monsterHpPercent;
      }
      set
      {
        __isset.monsterHpPercent = true;
        this._monsterHpPercent = value;
      }
    }

    public com.model.thrift.game.DVip ResVipData
    {
      get
      {
        return _resVipData;
      }
      set
      {
        __isset.resVipData = true;
        this._resVipData = value;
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

    public int WildState
    {
      get
      {
        return _wildState;
      }
      set
      {
        __isset.wildState = true;
        this._wildState = value;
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

    /// <summary>
    /// Reads one struct from iprot, consuming fields until TType.Stop. Only fields present on the
    /// wire are assigned. Values and flags already set on this instance by earlier use stay as they
    /// were for every absent field.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // Stop ends the struct. Without this check the loop would read past the struct's end.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch uses only the numeric field ID, and each case also requires the expected wire
        // type.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              OpType = iprot.ReadI32();
            } else { 
              // A known ID with an unexpected wire type is skipped whole. This leaves the property
              // and its flag untouched and keeps the stream aligned for the next field.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              AttributeType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              BattleResult = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                // A fresh dictionary replaces any earlier one, so entries never merge with old
                // contents. A map with count 0 yields an empty, flagged dictionary rather than
                // null.
                TeamHpMap = new Dictionary<string, double>();
                TMap _map0 = iprot.ReadMapBegin();
                for( int _i1 = 0; _i1 < _map0.Count; ++_i1)
                {
                  string _key2;
                  double _val3;
                  _key2 = iprot.ReadString();
                  _val3 = iprot.ReadDouble();
                  // Indexer assignment is used, not Add, so a duplicate key overwrites instead of
                  // throwing. For example, the entries ("a",1.0) and ("a",2.0) leave {"a":2.0}.
                  TeamHpMap[_key2] = _val3;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              {
                TeamMpMap = new Dictionary<string, double>();
                TMap _map4 = iprot.ReadMapBegin();
                for( int _i5 = 0; _i5 < _map4.Count; ++_i5)
                {
                  string _key6;
                  double _val7;
                  _key6 = iprot.ReadString();
                  _val7 = iprot.ReadDouble();
                  TeamMpMap[_key6] = _val7;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double) {
              MonsterHpPercent = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs jump from 6 to 101. The switch matches exact values, so the gap needs no handling.
          case 101:
            if (field.Type == TType.Struct) {
              // The nested struct reads its own fields from the same protocol, up to its own stop
              // marker, before control returns to this loop.
              ResVipData = new com.model.thrift.game.DVip();
              ResVipData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 102:
            if (field.Type == TType.Struct) {
              ResFoodCity = new com.model.thrift.game.DFoodCity();
              ResFoodCity.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 103:
            if (field.Type == TType.Struct) {
              Award = new com.fennodex.framework.message.common.AwardWrapper();
              Award.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 104:
            if (field.Type == TType.List) {
              {
                // Each element is a struct that is read and appended in turn, so the list keeps
                // the order it had on the wire.
                ResHeroList = new List<com.model.thrift.game.DHero>();
                TList _list8 = iprot.ReadListBegin();
                for( int _i9 = 0; _i9 < _list8.Count; ++_i9)
                {
                  com.model.thrift.game.DHero _elem10;
                  _elem10 = new com.model.thrift.game.DHero();
                  _elem10 = new com.model.thrift.game.DHero();
                  _elem10.Read(iprot);
                  ResHeroList.Add(_elem10);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 105:
            if (field.Type == TType.I32) {
              WildState = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map11 = iprot.ReadMapBegin();
                for( int _i12 = 0; _i12 < _map11.Count; ++_i12)
                {
                  string _key13;
                  byte[] _val14;
                  _key13 = iprot.ReadString();
                  // The value is read as binary, while Write declares it as TType.String. On the
                  // Thrift wire, binary and string share that type.
                  _val14 = iprot.ReadBinary();
                  Extension[_key13] = _val14;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so a message carrying extra fields can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, including skipped ones, which keeps the begin and
        // end calls paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the flagged fields in ascending ID order, then a stop marker and the struct end. One
    /// TField is reused, with its name, type and ID overwritten before each field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MFoodWildBattle");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Value-type fields need only their flag, so a 0 is sent when the flag is set and nothing is
      // sent when it is not.
      if (__isset.opType) {
        field.Name = "opType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpType);
        oprot.WriteFieldEnd();
      }
      if (__isset.attributeType) {
        field.Name = "attributeType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AttributeType);
        oprot.WriteFieldEnd();
      }
      if (__isset.battleResult) {
        field.Name = "battleResult";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BattleResult);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both the flag and a non-null value. Setting TeamHpMap to null raises
      // the flag, but nothing is written.
      if (TeamHpMap != null && __isset.teamHpMap) {
        field.Name = "teamHpMap";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The map header gives the key type, value type and entry count up front, so the count
          // has to equal the number of entries written next.
          oprot.WriteMapBegin(new TMap(TType.String, TType.Double, TeamHpMap.Count));
          foreach (string _iter15 in TeamHpMap.Keys)
          {
            oprot.WriteString(_iter15);
            oprot.WriteDouble(TeamHpMap[_iter15]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TeamMpMap != null && __isset.teamMpMap) {
        field.Name = "teamMpMap";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.Double, TeamMpMap.Count));
          foreach (string _iter16 in TeamMpMap.Keys)
          {
            oprot.WriteString(_iter16);
            oprot.WriteDouble(TeamMpMap[_iter16]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.monsterHpPercent) {
        field.Name = "monsterHpPercent";
        field.Type = TType.Double;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(MonsterHpPercent);
        oprot.WriteFieldEnd();
      }
      if (ResVipData != null && __isset.resVipData) {
        field.Name = "resVipData";
        field.Type = TType.Struct;
        field.ID = 101;
        oprot.WriteFieldBegin(field);
        ResVipData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResFoodCity != null && __isset.resFoodCity) {
        field.Name = "resFoodCity";
        field.Type = TType.Struct;
        field.ID = 102;
        oprot.WriteFieldBegin(field);
        ResFoodCity.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 103;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResHeroList != null && __isset.resHeroList) {
        field.Name = "resHeroList";
        field.Type = TType.List;
        field.ID = 104;
        oprot.WriteFieldBegin(field);
        {
          // The element type Struct and the list count go first, and then each DHero writes its
          // own fields.
          oprot.WriteListBegin(new TList(TType.Struct, ResHeroList.Count));
          foreach (com.model.thrift.game.DHero _iter17 in ResHeroList)
          {
            _iter17.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.wildState) {
        field.Name = "wildState";
        field.Type = TType.I32;
        field.ID = 105;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WildState);
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          // Binary values are declared as TType.String, which matches how Thrift puts binary on
          // the wire.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter18 in Extension.Keys)
          {
            oprot.WriteString(_iter18);
            oprot.WriteBinary(Extension[_iter18]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends Read's loop. Without it, a reader would run on into whatever
      // data follows.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every property whether or not its flag is set. Null nested structs show as
    /// "&lt;null&gt;". The dictionaries and the list go through StringBuilder.Append(object), which
    /// writes their type name rather than their entries, and writes nothing when they are null.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MFoodWildBattle(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",AttributeType: ");
      __sb.Append(AttributeType);
      __sb.Append(",BattleResult: ");
      __sb.Append(BattleResult);
      __sb.Append(",TeamHpMap: ");
      __sb.Append(TeamHpMap);
      __sb.Append(",TeamMpMap: ");
      __sb.Append(TeamMpMap);
      __sb.Append(",MonsterHpPercent: ");
      __sb.Append(MonsterHpPercent);
      __sb.Append(",ResVipData: ");
      __sb.Append((ResVipData == null) ? "<null>" : ResVipData.ToString());
      __sb.Append(",ResFoodCity: ");
      __sb.Append((ResFoodCity == null) ? "<null>" : ResFoodCity.ToString());
      __sb.Append(",Award: ");
      __sb.Append((Award == null) ? "<null>" : Award.ToString());
      __sb.Append(",ResHeroList: ");
      __sb.Append(ResHeroList);
      __sb.Append(",WildState: ");
      __sb.Append(WildState);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

    /// <summary>
    /// One flag per field. The flags are needed because value-type properties such as
    /// MonsterHpPercent cannot be null, so a 0.0 alone could not tell an unset field from a real
    /// zero.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool opType;
      public bool attributeType;
      public bool battleResult;
      public bool teamHpMap;
      public bool teamMpMap;
      public bool monsterHpPercent;
      public bool resVipData;
      public bool resFoodCity;
      public bool award;
      public bool resHeroList;
      public bool wildState;
      public bool extension;
    }
  }

}
