/*
 * Holds one message of 21 optional fields and encodes or decodes it with a Thrift protocol. Field
 * IDs 1 to 5 carry ints and strings, IDs 101 to 115 carry nested structs, lists of structs and one
 * int, and ID 1000 carries a string-to-bytes map. Every property setter raises a matching flag in
 * __isset. Write emits a field only when that flag is set and, for reference types, the value is
 * non-null. Read fills fields through the same setters, so decoded fields are flagged and encode
 * again the same way, while each nested type reads and writes itself on the shared protocol.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using com.model.thrift.game;
using com.fennodex.framework.message.common;


namespace com.message.thrift.city
{
  /// <summary>
  /// Marked serializable so the object, including its __isset flags struct, can go through .NET
  /// runtime serialization; the Thrift wire form is handled separately by Read and Write.
  /// </summary>
  [Serializable]
  public class MFoodCityOperation : TBase
  {
    /// <summary>
    /// Backing fields start at their defaults (0 or null). The code here touches them only through
    /// the properties, so a value and its __isset flag change together.
    /// </summary>
    private int _opType;
    private int _index;
    private string _heroId;
    private string _foodItemId;
    private string _friendId;
    private List<DFoodStove> _resStoveList;
    private List<DFoodTable> _resTableList;
    private DFoodStove _resFoodStove;
    private DFoodTable _resFoodTable;
    private DHero _resHero;
    private DBag _resBag;
    private DFood _resFood;
    private List<DProp> _resPropList;
    private DFoodCity _resFoodCity;
    private DPlayerProfile _playerProfile;
    private AwardWrapper _award;
    private List<DFood> _resFoodList;
    /// <summary>
    /// An int, so unlike the reference fields it has no null state; presence is known only from
    /// __isset.resFoodNum.
    /// </summary>
    private int _resFoodNum;
    private DFriendStove _resFriendStove;
    private List<DHero> _resHeroList;
    /// <summary>
    /// Raw byte arrays keyed by string, carried as field 1000; keys are unique by dictionary rules.
    /// </summary>
    private Dictionary<string, byte[]> _extension;

    /// <summary>
    /// Setting any property, even to 0 or null, marks it present in __isset. Nothing in this class
    /// clears a flag, so dropping a field from the output means resetting its flag on __isset
    /// directly.
    /// </summary>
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

    public int Index
    {
      get
      {
        return _index;
      }
      set
      {
        __isset.index = true;
        this._index = value;
      }
    }

    public string HeroId
    {
      get
      {
        return _heroId;
      }
      set
      {
        // For strings the flag alone is not enough: Write also requires a non-null value, so
        // HeroId = null is flagged but never sent.
        __isset.heroId = true;
        this._heroId = value;
      }
    }

    public string FoodItemId
    {
      get
      {
        return _foodItemId;
      }
      set
      {
        __isset.foodItemId = true;
        this._foodItemId = value;
      }
    }

    public string FriendId
    {
      get
      {
        return _friendId;
      }
      set
      {
        __isset.friendId = true;
        this._friendId = value;
      }
    }

    public List<DFoodStove> ResStoveList
    {
      get
      {
        return _resStoveList;
      }
      set
      {
        __isset.resStoveList = true;
        this._resStoveList = value;
      }
    }

    public List<DFoodTable> ResTableList
    {
      get
      {
        return _resTableList;
      }
      set
      {
        __isset.resTableList = true;
        this._resTableList = value;
      }
    }

    public DFoodStove ResFoodStove
    {
      get
      {
        return _resFoodStove;
      }
      set
      {
        __isset.resFoodStove = true;
        this._resFoodStove = value;
      }
    }

    public DFoodTable ResFoodTable
    {
      get
      {
        return _resFoodTable;
      }
      set
      {
        __isset.resFoodTable = true;
        this._resFoodTable = value;
      }
    }

    public DHero ResHero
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

    public DBag ResBag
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

    public DFood ResFood
    {
      get
      {
        return _resFood;
      }
      set
      {
        __isset.resFood = true;
        this._resFood = value;
      }
    }

    public List<DProp> ResPropList
    {
      get
      {
        return _resPropList;
      }
      set
      {
        __isset.resPropList = true;
        this._resPropList = value;
      }
    }

    public DFoodCity ResFoodCity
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

    public DPlayerProfile PlayerProfile
    {
      get
      {
        return _playerProfile;
      }
      set
      {
        __isset.playerProfile = true;
        this._playerProfile = value;
      }
    }

    public AwardWrapper Award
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

    public List<DFood> ResFoodList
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

    /// <summary>
    /// Like OpType and Index, this is written whenever its flag is set, including the value 0.
    /// </summary>
    public int ResFoodNum
    {
      get
      {
        return _resFoodNum;
      }
      set
      {
        __isset.resFoodNum = true;
        this._resFoodNum = value;
      }
    }

    public DFriendStove ResFriendStove
    {
      get
      {
        return _resFriendStove;
      }
      set
      {
        __isset.resFriendStove = true;
        this._resFriendStove = value;
      }
    }

    public List<DHero> ResHeroList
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
    /// A public mutable struct field, so callers can test or clear flags directly. It starts all
    /// false, so a fresh object encodes as an empty struct holding only the stop marker.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool opType;
      public bool index;
      public bool heroId;
      public bool foodItemId;
      public bool friendId;
      public bool resStoveList;
      public bool resTableList;
      public bool resFoodStove;
      public bool resFoodTable;
      public bool resHero;
      public bool resBag;
      public bool resFood;
      public bool resPropList;
      public bool resFoodCity;
      public bool playerProfile;
      public bool award;
      public bool resFoodList;
      public bool resFoodNum;
      public bool resFriendStove;
      public bool resHeroList;
      public bool extension;
    }

    /// <summary>
    /// Leaves every field at its default and every flag false; fields become present only through
    /// setters or Read.
    /// </summary>
    public MFoodCityOperation() {
    }

    /// <summary>
    /// Decodes one struct from iprot, looping over fields until the Stop marker. Each known ID is
    /// accepted only with its expected wire type; an unknown ID or a mismatched type is skipped and
    /// decoding goes on. Fields absent from the input keep whatever value and flag they already
    /// had, so reading into a used instance mixes the old and new messages.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // Stop ends this struct's fields; without the break the loop would go on reading into
        // whatever data follows the struct.
        if (field.Type == TType.Stop) { 
          break;
        }
        // The ID, not the position, picks the target, so fields may arrive in any order; a
        // repeated ID overwrites the earlier value.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              OpType = iprot.ReadI32();
            } else { 
              // Skipping consumes the whole value of the unexpected type, which keeps the stream
              // aligned for the next field; the property and its flag stay as they were.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Index = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              HeroId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              FoodItemId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              FriendId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 101:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one. The element count comes from the list
                // header: a header count of 3 reads exactly three DFoodStove structs in turn.
                ResStoveList = new List<DFoodStove>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  DFoodStove _elem2;
                  _elem2 = new DFoodStove();
                  _elem2 = new DFoodStove();
                  // Each element decodes itself from the same protocol, consuming its own nested
                  // fields before the next element starts.
                  _elem2.Read(iprot);
                  ResStoveList.Add(_elem2);
                }
                // ReadListEnd pairs with ReadListBegin and must come only after the last element
                // has been consumed.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 102:
            if (field.Type == TType.List) {
              {
                ResTableList = new List<DFoodTable>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  DFoodTable _elem5;
                  _elem5 = new DFoodTable();
                  _elem5 = new DFoodTable();
                  _elem5.Read(iprot);
                  ResTableList.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 103:
            if (field.Type == TType.Struct) {
              // The struct is assigned through the setter before it is filled, so the flag is
              // already set even if its Read then throws part way.
              ResFoodStove = new DFoodStove();
              ResFoodStove.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 104:
            if (field.Type == TType.Struct) {
              ResFoodTable = new DFoodTable();
              ResFoodTable.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 105:
            if (field.Type == TType.Struct) {
              ResHero = new DHero();
              ResHero.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 106:
            if (field.Type == TType.Struct) {
              ResBag = new DBag();
              ResBag.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 107:
            if (field.Type == TType.Struct) {
              ResFood = new DFood();
              ResFood.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 108:
            if (field.Type == TType.List) {
              {
                ResPropList = new List<DProp>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  DProp _elem8;
                  _elem8 = new DProp();
                  _elem8 = new DProp();
                  _elem8.Read(iprot);
                  ResPropList.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 109:
            if (field.Type == TType.Struct) {
              ResFoodCity = new DFoodCity();
              ResFoodCity.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 110:
            if (field.Type == TType.Struct) {
              PlayerProfile = new DPlayerProfile();
              PlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 111:
            if (field.Type == TType.Struct) {
              Award = new AwardWrapper();
              Award.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 112:
            if (field.Type == TType.List) {
              {
                ResFoodList = new List<DFood>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  DFood _elem11;
                  _elem11 = new DFood();
                  _elem11 = new DFood();
                  _elem11.Read(iprot);
                  ResFoodList.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 113:
            if (field.Type == TType.I32) {
              // Accepted only as I32; any other wire type for ID 113 is skipped and ResFoodNum
              // keeps its earlier value.
              ResFoodNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 114:
            if (field.Type == TType.Struct) {
              ResFriendStove = new DFriendStove();
              ResFriendStove.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 115:
            if (field.Type == TType.List) {
              {
                ResHeroList = new List<DHero>();
                TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  DHero _elem14;
                  _elem14 = new DHero();
                  _elem14 = new DHero();
                  _elem14.Read(iprot);
                  ResHeroList.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            // The map header carries the entry count; a new dictionary replaces any earlier one
            // before entries are read.
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map15 = iprot.ReadMapBegin();
                for( int _i16 = 0; _i16 < _map15.Count; ++_i16)
                {
                  string _key17;
                  byte[] _val18;
                  // Key then value are read in that fixed order for each entry. A repeated key
                  // keeps the last value because the indexer overwrites instead of throwing, as
                  // Add would.
                  _key17 = iprot.ReadString();
                  // ReadBinary pairs with WriteBinary in Write, keeping the bytes as an array
                  // instead of turning them into a string.
                  _val18 = iprot.ReadBinary();
                  Extension[_key17] = _val18;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped whole, whatever their type, so their contents are dropped
            // and never sent again by Write.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs after each field on both the handled and the skipped paths, closing the field
        // opened by ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Encodes flagged fields in ascending ID order (1 to 5, 101 to 115, then 1000) and ends with
    /// the stop marker that Read relies on. One TField is reused, with its name, type and ID
    /// overwritten before each WriteFieldBegin. Example: with only OpType = 2 and HeroId = null
    /// set, the output holds just field 1 with the value 2, because HeroId passes its flag check
    /// but fails its null check.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MFoodCityOperation");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Int fields have no null state, so only the flag is tested.
      if (__isset.opType) {
        field.Name = "opType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpType);
        oprot.WriteFieldEnd();
      }
      if (__isset.index) {
        field.Name = "index";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Index);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both a non-null value and their flag; a property set to null is
      // flagged yet left out of the output.
      if (HeroId != null && __isset.heroId) {
        field.Name = "heroId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(HeroId);
        oprot.WriteFieldEnd();
      }
      if ((FoodItemId != null) && __isset.foodItemId) {
        field.Name = "foodItemId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FoodItemId);
        oprot.WriteFieldEnd();
      }
      if (FriendId != null && __isset.friendId) {
        field.Name = "friendId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FriendId);
        oprot.WriteFieldEnd();
      }
      if (ResStoveList != null && __isset.resStoveList) {
        field.Name = "resStoveList";
        field.Type = TType.List;
        field.ID = 101;
        oprot.WriteFieldBegin(field);
        {
          // The header declares element type Struct and the list's current Count. Changing the
          // list during Write makes the foreach throw instead of sending a count that disagrees
          // with the elements.
          oprot.WriteListBegin(new TList(TType.Struct, ResStoveList.Count));
          foreach (DFoodStove _iter19 in ResStoveList)
          {
            // Elements are written with no null check, so every entry must be a real object.
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResTableList != null && __isset.resTableList) {
        field.Name = "resTableList";
        field.Type = TType.List;
        field.ID = 102;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResTableList.Count));
          foreach (DFoodTable _iter20 in ResTableList)
          {
            _iter20.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResFoodStove != null && __isset.resFoodStove) {
        field.Name = "resFoodStove";
        field.Type = TType.Struct;
        field.ID = 103;
        oprot.WriteFieldBegin(field);
        ResFoodStove.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResFoodTable != null && __isset.resFoodTable) {
        field.Name = "resFoodTable";
        field.Type = TType.Struct;
        field.ID = 104;
        oprot.WriteFieldBegin(field);
        ResFoodTable.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResHero != null && __isset.resHero) {
        field.Name = "resHero";
        field.Type = TType.Struct;
        field.ID = 105;
        oprot.WriteFieldBegin(field);
        ResHero.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResBag != null && __isset.resBag) {
        field.Name = "resBag";
        field.Type = TType.Struct;
        field.ID = 106;
        oprot.WriteFieldBegin(field);
        ResBag.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResFood != null && __isset.resFood) {
        field.Name = "resFood";
        field.Type = TType.Struct;
        field.ID = 107;
        oprot.WriteFieldBegin(field);
        ResFood.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPropList != null && __isset.resPropList) {
        field.Name = "resPropList";
        field.Type = TType.List;
        field.ID = 108;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResPropList.Count));
          foreach (DProp _iter21 in ResPropList)
          {
            _iter21.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResFoodCity != null && __isset.resFoodCity) {
        field.Name = "resFoodCity";
        field.Type = TType.Struct;
        field.ID = 109;
        oprot.WriteFieldBegin(field);
        ResFoodCity.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerProfile != null && __isset.playerProfile) {
        field.Name = "playerProfile";
        field.Type = TType.Struct;
        field.ID = 110;
        oprot.WriteFieldBegin(field);
        PlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 111;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResFoodList != null && __isset.resFoodList) {
        field.Name = "resFoodList";
        field.Type = TType.List;
        field.ID = 112;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResFoodList.Count));
          foreach (DFood _iter22 in ResFoodList)
          {
            _iter22.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Written whenever flagged, even when the value is 0, as with OpType and Index.
      if (__isset.resFoodNum) {
        field.Name = "resFoodNum";
        field.Type = TType.I32;
        field.ID = 113;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ResFoodNum);
        oprot.WriteFieldEnd();
      }
      if (ResFriendStove != null && __isset.resFriendStove) {
        field.Name = "resFriendStove";
        field.Type = TType.Struct;
        field.ID = 114;
        oprot.WriteFieldBegin(field);
        ResFriendStove.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResHeroList != null && __isset.resHeroList) {
        field.Name = "resHeroList";
        field.Type = TType.List;
        field.ID = 115;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResHeroList.Count));
          foreach (DHero _iter23 in ResHeroList)
          {
            _iter23.Write(oprot);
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
          // Both key and value are tagged String in the map header because Thrift carries binary
          // data under the string type; the values still go out through WriteBinary.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          // Entries go out in the dictionary's enumeration order, each as a key followed by its
          // looked-up value.
          foreach (string _iter24 in Extension.Keys)
          {
            oprot.WriteString(_iter24);
            oprot.WriteBinary(Extension[_iter24]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker closes the field sequence; Read's loop ends only when it sees it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds one line of debug text from every field, whatever the __isset flags say, so unset
    /// fields show as 0, as nothing or as &lt;null&gt;. Nested structs print through their own
    /// ToString. The lists and the map go through Append(object), which shows a collection's type
    /// name, not its elements. Null strings and collections append nothing.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MFoodCityOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",Index: ");
      __sb.Append(Index);
      __sb.Append(",HeroId: ");
      __sb.Append(HeroId);
      __sb.Append(",FoodItemId: ");
      __sb.Append(FoodItemId);
      __sb.Append(",FriendId: ");
      __sb.Append(FriendId);
      __sb.Append(",ResStoveList: ");
      __sb.Append(ResStoveList);
      __sb.Append(",ResTableList: ");
      __sb.Append(ResTableList);
      __sb.Append(",ResFoodStove: ");
      // Each nested struct gets an explicit null guard, so a missing one prints as <null> instead
      // of being left blank.
      __sb.Append(ResFoodStove == null ? "<null>" : ResFoodStove.ToString());
      __sb.Append(",ResFoodTable: ");
      __sb.Append(ResFoodTable == null ? "<null>" : ResFoodTable.ToString());
      __sb.Append(",ResHero: ");
      __sb.Append(ResHero == null ? "<null>" : ResHero.ToString());
      __sb.Append(",ResBag: ");
      __sb.Append(ResBag == null ? "<null>" : ResBag.ToString());
      __sb.Append(",ResFood: ");
      __sb.Append(ResFood == null ? "<null>" : ResFood.ToString());
      __sb.Append(",ResPropList: ");
      __sb.Append(ResPropList);
      __sb.Append(",ResFoodCity: ");
      __sb.Append(ResFoodCity == null ? "<null>" : ResFoodCity.ToString());
      __sb.Append(",PlayerProfile: ");
      __sb.Append(PlayerProfile == null ? "<null>" : PlayerProfile.ToString());
      __sb.Append(",Award: ");
      __sb.Append(Award == null ? "<null>" : Award.ToString());
      __sb.Append(",ResFoodList: ");
      __sb.Append(ResFoodList);
      __sb.Append(",ResFoodNum: ");
      __sb.Append(ResFoodNum);
      __sb.Append(",ResFriendStove: ");
      __sb.Append(ResFriendStove == null ? "<null>" : ResFriendStove.ToString());
      __sb.Append(",ResHeroList: ");
      __sb.Append(ResHeroList);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
