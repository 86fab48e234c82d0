/*
 * Holds a record made of two string identifiers, five long counters, two string lists, an int
 * list, eight string-to-string maps, a string-to-long map and an int-to-int map, and moves it
 * through a Thrift protocol. Every property setter raises a matching flag in `__isset`, and
 * `Write` emits only flagged fields, skipping flagged reference fields that are null. `Read` fills
 * the properties from the stream by numeric field ID, so reading also raises the flags, and it
 * skips any field whose ID or wire type it does not expect. The constructor flags the five long
 * counters up front, so they are written as 0 even when never assigned. `ToString` prints every
 * property regardless of flags.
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
  /// Each property maps to one Thrift field ID from 1 to 20, and that ID, not the name, is what
  /// `Read` matches. `Read` and `Write` must agree on the ID and wire type of every field, or
  /// values are silently skipped on the way in.
  /// </summary>
  [Serializable]
  public class DBag : TBase
  {
    /// <summary>
    /// Backing fields are assigned directly only in the constructor. Everywhere else they go
    /// through the properties so the matching `__isset` flag stays in step with the value.
    /// </summary>
    private string _id_I;
    private string _ownerId_K;
    /// <summary>
    /// An ordered list of strings that travels as field 3. On read, the incoming order is kept and
    /// duplicates are preserved.
    /// </summary>
    private List<string> _equipList;
    /// <summary>
    /// String-to-string maps like this one are rebuilt from scratch when their field arrives, so
    /// their entries come only from the stream and not from any earlier contents.
    /// </summary>
    private Dictionary<string, string> _heroList;
    /// <summary>
    /// This is a long counter like the other four `long` fields. It starts at 0 and is flagged as
    /// set by the constructor, so it is written even if no caller touches it.
    /// </summary>
    private long _newBag;
    private long _newHero;
    private long _mark;
    private Dictionary<string, string> _gemList;
    private Dictionary<string, string> _propList;
    private long _newChip;
    private long _newProp;
    private Dictionary<string, string> _medicaList;
    private Dictionary<string, string> _dheroList;
    private Dictionary<string, string> _equipChipList;
    private Dictionary<string, string> _heroChipList;
    private Dictionary<string, string> _foodList;
    private List<string> _heroIllustratedList;
    /// <summary>
    /// A list of 32-bit ints (field 18) whose elements are read with `ReadI32` and written with
    /// `WriteI32`. Changing the element type would break the wire format on both sides.
    /// </summary>
    private List<int> _heroIllustratedBoxState;
    /// <summary>
    /// This is the one map whose values are longs: string keys with I64 values, field 19.
    /// </summary>
    private Dictionary<string, long> _haveTitleList;
    /// <summary>
    /// This is the one map keyed by ints: I32 keys and I32 values, field 20.
    /// </summary>
    private Dictionary<int, int> _qualityMap;

    public string Id_I
    {
      get
      {
        return _id_I;
      }
      // The flag is raised even when the value is null. `Write` still omits the field then,
      // because it tests for null as well as the flag.
      set
      {
        // The flag is set before the value is stored. Either order gives the same result, because
        // nothing reads between the two statements.
        __isset.id_I = true;
        this._id_I = value;
      }
    }

    public string OwnerId_K
    {
      get
      {
        return _ownerId_K;
      }
      set
      {
        __isset.ownerId_K = true;
        this._ownerId_K = value;
      }
    }

    /// <summary>
    /// 装备列表
    /// <seealso cref="EquipList" />
    /// </summary>
    public List<string> EquipList
    {
      get
      {
        return _equipList;
      }
      // Replacing the list through this setter flags it. Mutating the returned list in place does
      // not touch the flag, which was already set by whatever assigned the list.
      set
      {
        __isset.equipList = true;
        this._equipList = value;
      }
    }

    /// <summary>
    /// 英雄列表
    /// <seealso cref="HeroList" />
    /// </summary>
    public Dictionary<string, string> HeroList
    {
      get
      {
        return _heroList;
      }
      set
      {
        __isset.heroList = true;
        this._heroList = value;
      }
    }

    /// <summary>
    /// 背包强征标记
    /// <seealso cref="NewBag" />
    /// </summary>
    public long NewBag
    {
      get
      {
        return _newBag;
      }
      // Because the constructor already flagged this counter, the setter's flag write only matters
      // if a caller cleared `__isset.newBag` by hand beforehand.
      set
      {
        __isset.newBag = true;
        this._newBag = value;
      }
    }

    /// <summary>
    /// 英雄强征标记
    /// <seealso cref="NewHero" />
    /// </summary>
    public long NewHero
    {
      get
      {
        return _newHero;
      }
      set
      {
        __isset.newHero = true;
        this._newHero = value;
      }
    }

    /// <summary>
    /// 属性强征
    /// <seealso cref="Mark" />
    /// </summary>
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

    /// <summary>
    /// 宝珠列表
    /// <seealso cref="GemList" />
    /// </summary>
    public Dictionary<string, string> GemList
    {
      get
      {
        return _gemList;
      }
      set
      {
        __isset.gemList = true;
        this._gemList = value;
      }
    }

    /// <summary>
    /// 道具列表
    /// <seealso cref="PropList" />
    /// </summary>
    public Dictionary<string, string> PropList
    {
      get
      {
        return _propList;
      }
      set
      {
        __isset.propList = true;
        this._propList = value;
      }
    }

    /// <summary>
    /// 碎片强征标记
    /// <seealso cref="NewChip" />
    /// </summary>
    public long NewChip
    {
      get
      {
        return _newChip;
      }
      set
      {
        __isset.newChip = true;
        this._newChip = value;
      }
    }

    /// <summary>
    /// 道具强征标记
    /// <seealso cref="NewProp" />
    /// </summary>
    public long NewProp
    {
      get
      {
        return _newProp;
      }
      set
      {
        __isset.newProp = true;
        this._newProp = value;
      }
    }

    /// <summary>
    /// 药王列表
    /// <seealso cref="MedicaList" />
    /// </summary>
    public Dictionary<string, string> MedicaList
    {
      get
      {
        return _medicaList;
      }
      set
      {
        __isset.medicaList = true;
        this._medicaList = value;
      }
    }

    /// <summary>
    /// 供灵英雄
    /// <seealso cref="DheroList" />
    /// </summary>
    public Dictionary<string, string> DheroList
    {
      get
      {
        return _dheroList;
      }
      set
      {
        __isset.dheroList = true;
        this._dheroList = value;
      }
    }

    /// <summary>
    /// 装备碎片
    /// <seealso cref="EquipChipList" />
    /// </summary>
    public Dictionary<string, string> EquipChipList
    {
      get
      {
        return _equipChipList;
      }
      set
      {
        __isset.equipChipList = true;
        this._equipChipList = value;
      }
    }

    /// <summary>
    /// 英雄碎片
    /// <seealso cref="HeroChipList" />
    /// </summary>
    public Dictionary<string, string> HeroChipList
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

    /// <summary>
    /// 英魂食材列表
    /// <seealso cref="FoodList" />
    /// </summary>
    public Dictionary<string, string> FoodList
    {
      get
      {
        return _foodList;
      }
      set
      {
        __isset.foodList = true;
        this._foodList = value;
      }
    }

    /// <summary>
    /// 非alwaysUse英雄ID合集
    /// <seealso cref="HeroIllustratedList" />
    /// </summary>
    public List<string> HeroIllustratedList
    {
      get
      {
        return _heroIllustratedList;
      }
      set
      {
        __isset.heroIllustratedList = true;
        this._heroIllustratedList = value;
      }
    }

    /// <summary>
    /// 英雄图鉴宝箱状态
    /// <seealso cref="HeroIllustratedBoxState" />
    /// </summary>
    public List<int> HeroIllustratedBoxState
    {
      get
      {
        return _heroIllustratedBoxState;
      }
      set
      {
        __isset.heroIllustratedBoxState = true;
        this._heroIllustratedBoxState = value;
      }
    }

    /// <summary>
    /// 称号列表
    /// <seealso cref="HaveTitleList" />
    /// </summary>
    public Dictionary<string, long> HaveTitleList
    {
      get
      {
        return _haveTitleList;
      }
      set
      {
        __isset.haveTitleList = true;
        this._haveTitleList = value;
      }
    }

    /// <summary>
    /// 英雄品阶情况
    /// <seealso cref="QualityMap" />
    /// </summary>
    public Dictionary<int, int> QualityMap
    {
      get
      {
        return _qualityMap;
      }
      set
      {
        __isset.qualityMap = true;
        this._qualityMap = value;
      }
    }


    /// <summary>
    /// This field is public, so callers can clear a flag to keep a field out of `Write` without
    /// losing the stored value. The properties never clear flags themselves.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// The flags form a value-type struct held as a field. Assignments like `__isset.newBag = true`
    /// change the instance's own copy, but a copy of `__isset` taken into a local variable does not
    /// write back to the object.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool id_I;
      public bool ownerId_K;
      public bool equipList;
      public bool heroList;
      public bool newBag;
      public bool newHero;
      public bool mark;
      public bool gemList;
      public bool propList;
      public bool newChip;
      public bool newProp;
      public bool medicaList;
      public bool dheroList;
      public bool equipChipList;
      public bool heroChipList;
      public bool foodList;
      public bool heroIllustratedList;
      public bool heroIllustratedBoxState;
      public bool haveTitleList;
      public bool qualityMap;
    }

    /// <summary>
    /// Only the five long counters get a default here, each 0 and flagged as set. The string, list
    /// and map fields stay null and unflagged until assigned or read.
    /// </summary>
    public DBag() {
      this._newBag = 0;
      this.__isset.newBag = true;
      this._newHero = 0;
      this.__isset.newHero = true;
      this._mark = 0;
      this.__isset.mark = true;
      this._newChip = 0;
      this.__isset.newChip = true;
      this._newProp = 0;
      this.__isset.newProp = true;
    }

    /// <summary>
    /// The protocol must be positioned at the start of a struct. The loop consumes field headers
    /// until the stop marker, dispatching each by ID. Fields absent from the stream keep whatever
    /// value and flag they had before, since nothing is reset.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The stop marker written by `Write` after the last field is what ends this loop. A stream
        // without it would keep reading past the struct.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch is by the numeric ID in the field header. The field name is not consulted, so
        // renaming a property does not affect decoding.
        switch (field.ID)
        {
          case 1:
            // When the ID is known but the wire type differs, the value is skipped whole and the
            // property keeps its previous value and flag, rather than failing the read.
            if (field.Type == TType.String) {
              Id_I = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              OwnerId_K = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A fresh list is created each time field 3 arrives. If the same ID appears twice
                // in one stream, the second occurrence replaces the first instead of appending to
                // it.
                EquipList = new List<string>();
                TList _list132 = iprot.ReadListBegin();
                // The element count in the list header drives the loop, so exactly that many
                // strings are consumed before `ReadListEnd`. An empty list yields an empty,
                // non-null list that is flagged as set.
                for( int _i133 = 0; _i133 < _list132.Count; ++_i133)
                {
                  string _elem134 = null;
                  _elem134 = iprot.ReadString();
                  EquipList.Add(_elem134);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                // Assigning through the indexer rather than `Add` means a repeated key overwrites
                // instead of throwing. For example, entries ("a","1") then ("a","2") leave one
                // entry, "a" → "2", with a count of 1.
                HeroList = new Dictionary<string, string>();
                // The map header's count decides how many key/value pairs are read. Each pair is
                // read key first, then value, matching the order `Write` emits them.
                TMap _map135 = iprot.ReadMapBegin();
                for( int _i136 = 0; _i136 < _map135.Count; ++_i136)
                {
                  string _key137;
                  string _val138;
                  _key137 = iprot.ReadString();
                  _val138 = iprot.ReadString();
                  HeroList[_key137] = _val138;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            // The I64 counters are decoded only when the header says I64. A counter sent as I32
            // would be skipped and keep its previous value, which is 0 by default.
            if (field.Type == TType.I64) {
              NewBag = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              NewHero = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I64) {
              Mark = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Map) {
              {
                GemList = new Dictionary<string, string>();
                TMap _map139 = iprot.ReadMapBegin();
                for( int _i140 = 0; _i140 < _map139.Count; ++_i140)
                {
                  string _key141;
                  string _val142;
                  _key141 = iprot.ReadString();
                  _val142 = iprot.ReadString();
                  GemList[_key141] = _val142;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Map) {
              {
                PropList = new Dictionary<string, string>();
                TMap _map143 = iprot.ReadMapBegin();
                for( int _i144 = 0; _i144 < _map143.Count; ++_i144)
                {
                  string _key145;
                  string _val146;
                  _key145 = iprot.ReadString();
                  _val146 = iprot.ReadString();
                  PropList[_key145] = _val146;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I64) {
              NewChip = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I64) {
              NewProp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Map) {
              {
                MedicaList = new Dictionary<string, string>();
                TMap _map147 = iprot.ReadMapBegin();
                for( int _i148 = 0; _i148 < _map147.Count; ++_i148)
                {
                  string _key149;
                  string _val150;
                  _key149 = iprot.ReadString();
                  _val150 = iprot.ReadString();
                  MedicaList[_key149] = _val150;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Map) {
              {
                DheroList = new Dictionary<string, string>();
                TMap _map151 = iprot.ReadMapBegin();
                for( int _i152 = 0; _i152 < _map151.Count; ++_i152)
                {
                  string _key153;
                  string _val154;
                  _key153 = iprot.ReadString();
                  _val154 = iprot.ReadString();
                  DheroList[_key153] = _val154;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Map) {
              {
                EquipChipList = new Dictionary<string, string>();
                TMap _map155 = iprot.ReadMapBegin();
                for( int _i156 = 0; _i156 < _map155.Count; ++_i156)
                {
                  string _key157;
                  string _val158;
                  _key157 = iprot.ReadString();
                  _val158 = iprot.ReadString();
                  EquipChipList[_key157] = _val158;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Map) {
              {
                HeroChipList = new Dictionary<string, string>();
                TMap _map159 = iprot.ReadMapBegin();
                for( int _i160 = 0; _i160 < _map159.Count; ++_i160)
                {
                  string _key161;
                  string _val162;
                  _key161 = iprot.ReadString();
                  _val162 = iprot.ReadString();
                  HeroChipList[_key161] = _val162;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Map) {
              {
                FoodList = new Dictionary<string, string>();
                TMap _map163 = iprot.ReadMapBegin();
                for( int _i164 = 0; _i164 < _map163.Count; ++_i164)
                {
                  string _key165;
                  string _val166;
                  _key165 = iprot.ReadString();
                  _val166 = iprot.ReadString();
                  FoodList[_key165] = _val166;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.List) {
              {
                HeroIllustratedList = new List<string>();
                TList _list167 = iprot.ReadListBegin();
                for( int _i168 = 0; _i168 < _list167.Count; ++_i168)
                {
                  string _elem169 = null;
                  _elem169 = iprot.ReadString();
                  HeroIllustratedList.Add(_elem169);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.List) {
              {
                // Elements are decoded as 32-bit ints. The header's element type is not checked,
                // only the outer field type, so the writer must have used I32 elements.
                HeroIllustratedBoxState = new List<int>();
                TList _list170 = iprot.ReadListBegin();
                for( int _i171 = 0; _i171 < _list170.Count; ++_i171)
                {
                  int _elem172 = 0;
                  _elem172 = iprot.ReadI32();
                  HeroIllustratedBoxState.Add(_elem172);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Map) {
              {
                // Keys are strings and values are 64-bit, in the same key-then-value order used
                // when writing field 19.
                HaveTitleList = new Dictionary<string, long>();
                TMap _map173 = iprot.ReadMapBegin();
                for( int _i174 = 0; _i174 < _map173.Count; ++_i174)
                {
                  string _key175;
                  long _val176;
                  _key175 = iprot.ReadString();
                  _val176 = iprot.ReadI64();
                  HaveTitleList[_key175] = _val176;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Map) {
              {
                // Both key and value are I32. Repeated integer keys collapse to the last value,
                // just as in the string maps.
                QualityMap = new Dictionary<int, int>();
                TMap _map177 = iprot.ReadMapBegin();
                for( int _i178 = 0; _i178 < _map177.Count; ++_i178)
                {
                  int _key179;
                  int _val180;
                  _key179 = iprot.ReadI32();
                  _val180 = iprot.ReadI32();
                  QualityMap[_key179] = _val180;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by type, so a stream carrying extra fields still decodes the
          // known ones.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Each field's end is consumed before the next header is read. Protocols that frame fields
        // rely on this pairing.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields are written in ascending ID order, and each one only when its flag is set and, for
    /// reference types, its value is non-null. The output always ends with a stop marker and the
    /// struct end.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DBag");
      oprot.WriteStructBegin(struc);
      // A single `TField` instance is reused for every field. Each block overwrites Name, Type and
      // ID before `WriteFieldBegin`, so all three must be set in every block.
      TField field = new TField();
      // Both conditions are required. The flag alone could let a null string reach `WriteString`,
      // and the non-null test alone would write values the caller never flagged.
      if (Id_I != null && __isset.id_I) {
        field.Name = "id_I";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id_I);
        oprot.WriteFieldEnd();
      }
      if (OwnerId_K != null && __isset.ownerId_K) {
        field.Name = "ownerId_K";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OwnerId_K);
        oprot.WriteFieldEnd();
      }
      if (EquipList != null && __isset.equipList) {
        field.Name = "equipList";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and the count taken before enumeration. The
          // list must not change during the write, or the header and the elements would disagree.
          oprot.WriteListBegin(new TList(TType.String, EquipList.Count));
          foreach (string _iter181 in EquipList)
          {
            oprot.WriteString(_iter181);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (HeroList != null && __isset.heroList) {
        field.Name = "heroList";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // Entries are written by enumerating `Keys` and looking up each value, so the pair order
          // follows the dictionary's enumeration order. `Read` does not depend on that order.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, HeroList.Count));
          foreach (string _iter182 in HeroList.Keys)
          {
            oprot.WriteString(_iter182);
            oprot.WriteString(HeroList[_iter182]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Value-type counters are gated only by their flag, since they cannot be null. With the
      // constructor's defaults, a fresh object writes all five counters as 0.
      if (__isset.newBag) {
        field.Name = "newBag";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(NewBag);
        oprot.WriteFieldEnd();
      }
      if (__isset.newHero) {
        field.Name = "newHero";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(NewHero);
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      if (GemList != null && __isset.gemList) {
        field.Name = "gemList";
        field.Type = TType.Map;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, GemList.Count));
          foreach (string _iter183 in GemList.Keys)
          {
            oprot.WriteString(_iter183);
            oprot.WriteString(GemList[_iter183]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PropList != null && __isset.propList) {
        field.Name = "propList";
        field.Type = TType.Map;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, PropList.Count));
          foreach (string _iter184 in PropList.Keys)
          {
            oprot.WriteString(_iter184);
            oprot.WriteString(PropList[_iter184]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.newChip) {
        field.Name = "newChip";
        field.Type = TType.I64;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(NewChip);
        oprot.WriteFieldEnd();
      }
      if (__isset.newProp) {
        field.Name = "newProp";
        field.Type = TType.I64;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(NewProp);
        oprot.WriteFieldEnd();
      }
      if (MedicaList != null && __isset.medicaList) {
        field.Name = "medicaList";
        field.Type = TType.Map;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, MedicaList.Count));
          foreach (string _iter185 in MedicaList.Keys)
          {
            oprot.WriteString(_iter185);
            oprot.WriteString(MedicaList[_iter185]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DheroList != null && __isset.dheroList) {
        field.Name = "dheroList";
        field.Type = TType.Map;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, DheroList.Count));
          foreach (string _iter186 in DheroList.Keys)
          {
            oprot.WriteString(_iter186);
            oprot.WriteString(DheroList[_iter186]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EquipChipList != null && __isset.equipChipList) {
        field.Name = "equipChipList";
        field.Type = TType.Map;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, EquipChipList.Count));
          foreach (string _iter187 in EquipChipList.Keys)
          {
            oprot.WriteString(_iter187);
            oprot.WriteString(EquipChipList[_iter187]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (HeroChipList != null && __isset.heroChipList) {
        field.Name = "heroChipList";
        field.Type = TType.Map;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, HeroChipList.Count));
          foreach (string _iter188 in HeroChipList.Keys)
          {
            oprot.WriteString(_iter188);
            oprot.WriteString(HeroChipList[_iter188]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FoodList != null && __isset.foodList) {
        field.Name = "foodList";
        field.Type = TType.Map;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, FoodList.Count));
          foreach (string _iter189 in FoodList.Keys)
          {
            oprot.WriteString(_iter189);
            oprot.WriteString(FoodList[_iter189]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (HeroIllustratedList != null && __isset.heroIllustratedList) {
        field.Name = "heroIllustratedList";
        field.Type = TType.List;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, HeroIllustratedList.Count));
          foreach (string _iter190 in HeroIllustratedList)
          {
            oprot.WriteString(_iter190);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (HeroIllustratedBoxState != null && __isset.heroIllustratedBoxState) {
        field.Name = "heroIllustratedBoxState";
        field.Type = TType.List;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          // Box states go out as an I32 list, matching the `ReadI32` loop in `Read`.
          oprot.WriteListBegin(new TList(TType.I32, HeroIllustratedBoxState.Count));
          foreach (int _iter191 in HeroIllustratedBoxState)
          {
            oprot.WriteI32(_iter191);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (HaveTitleList != null && __isset.haveTitleList) {
        field.Name = "haveTitleList";
        field.Type = TType.Map;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          // The map header declares string keys and I64 values, which `Read` relies on when
          // decoding field 19.
          oprot.WriteMapBegin(new TMap(TType.String, TType.I64, HaveTitleList.Count));
          foreach (string _iter192 in HaveTitleList.Keys)
          {
            oprot.WriteString(_iter192);
            oprot.WriteI64(HaveTitleList[_iter192]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (QualityMap != null && __isset.qualityMap) {
        field.Name = "qualityMap";
        field.Type = TType.Map;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys and I32 values for field 20.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, QualityMap.Count));
          foreach (int _iter193 in QualityMap.Keys)
          {
            oprot.WriteI32(_iter193);
            oprot.WriteI32(QualityMap[_iter193]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker terminates the field loop in `Read`. Without it, a reader would treat the
      // following bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Every property is printed whether or not it is flagged. `StringBuilder.Append` with a null
    /// appends nothing, so unset references show as an empty value after their label.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DBag(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",OwnerId_K: ");
      __sb.Append(OwnerId_K);
      __sb.Append(",EquipList: ");
      // Lists and maps are appended through their own `ToString`, which for `List` and
      // `Dictionary` gives the type name rather than the elements. The output therefore shows only
      // whether a collection is present, not its contents.
      __sb.Append(EquipList);
      __sb.Append(",HeroList: ");
      __sb.Append(HeroList);
      __sb.Append(",NewBag: ");
      // Counters print their current numeric value, so a fresh object shows 0 for all five.
      __sb.Append(NewBag);
      __sb.Append(",NewHero: ");
      __sb.Append(NewHero);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(",GemList: ");
      __sb.Append(GemList);
      __sb.Append(",PropList: ");
      __sb.Append(PropList);
      __sb.Append(",NewChip: ");
      __sb.Append(NewChip);
      __sb.Append(",NewProp: ");
      __sb.Append(NewProp);
      __sb.Append(",MedicaList: ");
      __sb.Append(MedicaList);
      __sb.Append(",DheroList: ");
      __sb.Append(DheroList);
      __sb.Append(",EquipChipList: ");
      __sb.Append(EquipChipList);
      __sb.Append(",HeroChipList: ");
      __sb.Append(HeroChipList);
      __sb.Append(",FoodList: ");
      __sb.Append(FoodList);
      __sb.Append(",HeroIllustratedList: ");
      __sb.Append(HeroIllustratedList);
      __sb.Append(",HeroIllustratedBoxState: ");
      __sb.Append(HeroIllustratedBoxState);
      __sb.Append(",HaveTitleList: ");
      __sb.Append(HaveTitleList);
      __sb.Append(",QualityMap: ");
      __sb.Append(QualityMap);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
