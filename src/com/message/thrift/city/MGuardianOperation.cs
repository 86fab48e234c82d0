/*
 * Carries one guardian operation as a Thrift struct. It has six scalar fields with IDs 1 to 6,
 * game-model objects, lists and ints with IDs 101 to 115, and a string-to-bytes extension map with
 * ID 1000. Every property setter also raises a matching flag in __isset, and Write emits a field
 * only when that flag is set and, for reference types, the value is non-null. Read walks incoming
 * fields by ID, checks each wire type, fills the matching property through its setter so the flags
 * follow, and skips anything unknown. ToString prints every property whether flagged or not.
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
  /// <summary>
  /// Implements TBase, whose Read and Write pair let a Thrift protocol carry this message; marked
  /// Serializable so .NET serialization can also copy it, including the __isset struct.
  /// </summary>
  [Serializable]
  public class MGuardianOperation : TBase
  {
    /// <summary>
    /// Backing fields are meant to change only through the properties below; assigning one directly
    /// would leave its __isset flag false, so Write would drop the value.
    /// </summary>
    private int _opType;
    private string _guardianId;
    private int _cultivateType;
    private int _cultivateGrade;
    private double _trainDamage;
    private string _foodId;
    /// <summary>
    /// Fields from here to _awardWrapper map to wire IDs 101 to 115 in declaration order; most are
    /// nested structs or lists, with three int fields at 110 to 112.
    /// </summary>
    private com.model.thrift.game.DGuild _resGuild;
    private com.model.thrift.game.DGuardian _resGuardian;
    private com.model.thrift.game.DGuildMember _resGuildMember;
    private com.model.thrift.game.DVip _resVipData;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private List<com.model.thrift.game.DProp> _resPropList;
    private List<com.model.thrift.game.DGem> _resGemList;
    private com.model.thrift.game.DBag _resBag;
    private List<com.model.thrift.game.DGuardian> _resGuardianList;
    private int _isKilled;
    private int _isLevelUp;
    private int _invaildGuild;
    private List<int> _culIncProperty;
    private List<com.model.thrift.game.DFood> _resFoodList;
    private com.fennodex.framework.message.common.AwardWrapper _awardWrapper;
    /// <summary>
    /// Extension map at wire ID 1000, with string keys and raw byte-array values, kept apart from
    /// the numbered fields.
    /// </summary>
    private Dictionary<string, byte[]> _extension;

    /// <summary>
    /// Setting any property, even to its default, marks the field present: OpType = 0 makes Write
    /// emit field 1 with value 0, while never setting it omits field 1 entirely.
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

    /// <summary>
    /// Setting GuardianId to null still raises its flag, but Write also checks for null, so a null
    /// id is left off the wire rather than written as empty.
    /// </summary>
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

    public int CultivateType
    {
      get
      {
        return _cultivateType;
      }
      set
      {
        __isset.cultivateType = true;
        this._cultivateType = value;
      }
    }

    public int CultivateGrade
    {
      get
      {
        return _cultivateGrade;
      }
      set
      {
        __isset.cultivateGrade = true;
        this._cultivateGrade = value;
      }
    }

    /// <summary>
    /// The only double field, wire type Double at ID 5; Read skips it if it arrives as any other
    /// type, for example I32.
    /// </summary>
    public double TrainDamage
    {
      get
      {
        return _trainDamage;
      }
      set
      {
        __isset.trainDamage = true;
        this._trainDamage = value;
      }
    }

    public string FoodId
    {
      get
      {
        return _foodId;
      }
      set
      {
        __isset.foodId = true;
        this._foodId = value;
      }
    }

    /// <summary>
    /// Holds the reference passed in without copying, so later changes to that object are what
    /// Write serializes.
    /// </summary>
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

    /// <summary>
    /// The list reference is stored as given: items added to it after assignment are still written,
    /// and Read replaces it with a fresh list rather than appending.
    /// </summary>
    public List<com.model.thrift.game.DProp> ResPropList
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

    public List<com.model.thrift.game.DGem> ResGemList
    {
      get
      {
        return _resGemList;
      }
      set
      {
        __isset.resGemList = true;
        this._resGemList = value;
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

    /// <summary>
    /// ResGuardian holds one DGuardian at ID 102 while this list carries several at ID 109; the two
    /// are read and written independently.
    /// </summary>
    public List<com.model.thrift.game.DGuardian> ResGuardianList
    {
      get
      {
        return _resGuardianList;
      }
      set
      {
        __isset.resGuardianList = true;
        this._resGuardianList = value;
      }
    }

    /// <summary>
    /// IsKilled, IsLevelUp and InvaildGuild are plain int values at IDs 110 to 112; like OpType
    /// they are written whenever flagged, with no null check.
    /// </summary>
    public int IsKilled
    {
      get
      {
        return _isKilled;
      }
      set
      {
        __isset.isKilled = true;
        this._isKilled = value;
      }
    }

    public int IsLevelUp
    {
      get
      {
        return _isLevelUp;
      }
      set
      {
        __isset.isLevelUp = true;
        this._isLevelUp = value;
      }
    }

    public int InvaildGuild
    {
      get
      {
        return _invaildGuild;
      }
      set
      {
        __isset.invaildGuild = true;
        this._invaildGuild = value;
      }
    }

    /// <summary>
    /// The only list here whose elements are not structs; it goes on the wire with element type
    /// I32.
    /// </summary>
    public List<int> CulIncProperty
    {
      get
      {
        return _culIncProperty;
      }
      set
      {
        __isset.culIncProperty = true;
        this._culIncProperty = value;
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

    /// <summary>
    /// Read creates a new AwardWrapper for ID 115 and lets it consume its own nested struct from
    /// the same protocol.
    /// </summary>
    public com.fennodex.framework.message.common.AwardWrapper AwardWrapper
    {
      get
      {
        return _awardWrapper;
      }
      set
      {
        __isset.awardWrapper = true;
        this._awardWrapper = value;
      }
    }

    /// <summary>
    /// An empty dictionary is still written, as a map header with count 0, because Write skips only
    /// null.
    /// </summary>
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
    /// Presence flags, one per property, all false at first. The field is public, so callers can
    /// clear a flag to keep a value out of Write, or set one without assigning a value, in which
    /// case the default is used (0 is written; null is then skipped).
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// Being a struct, copying __isset into a local yields an independent copy; changing that copy
    /// does not affect this message.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool opType;
      public bool guardianId;
      public bool cultivateType;
      public bool cultivateGrade;
      public bool trainDamage;
      public bool foodId;
      public bool resGuild;
      public bool resGuardian;
      public bool resGuildMember;
      public bool resVipData;
      public bool resPlayerProfile;
      public bool resPropList;
      public bool resGemList;
      public bool resBag;
      public bool resGuardianList;
      public bool isKilled;
      public bool isLevelUp;
      public bool invaildGuild;
      public bool culIncProperty;
      public bool resFoodList;
      public bool awardWrapper;
      public bool extension;
    }

    /// <summary>
    /// Leaves every flag false, so writing a new instance emits only the struct start, the stop
    /// marker and the struct end.
    /// </summary>
    public MGuardianOperation() {
    }

    /// <summary>
    /// Fills this instance from the protocol, one field per loop pass until the stop marker. Fields
    /// absent from the input keep whatever value and flag they had before, so reusing an instance
    /// across Read calls can mix old and new data.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass reads one field header; a Stop type means the struct has no more fields, and
        // the loop ends before ReadFieldEnd.
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch uses the numeric ID only; the field name plays no part in decoding.
        switch (field.ID)
        {
          case 1:
            // A matching ID with an unexpected wire type is skipped instead of raising an error,
            // leaving OpType and its flag unchanged; for example, an I64 at ID 1 is consumed and
            // discarded.
            if (field.Type == TType.I32) {
              OpType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              GuardianId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              CultivateType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              CultivateGrade = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              TrainDamage = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              FoodId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 101:
            if (field.Type == TType.Struct) {
              // A new object is created on every occurrence and reads its own nested struct from
              // the same protocol, replacing any earlier value.
              ResGuild = new com.model.thrift.game.DGuild();
              ResGuild.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 102:
            if (field.Type == TType.Struct) {
              ResGuardian = new com.model.thrift.game.DGuardian();
              ResGuardian.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 103:
            if (field.Type == TType.Struct) {
              ResGuildMember = new com.model.thrift.game.DGuildMember();
              ResGuildMember.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 104:
            if (field.Type == TType.Struct) {
              ResVipData = new com.model.thrift.game.DVip();
              ResVipData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 105:
            if (field.Type == TType.Struct) {
              ResPlayerProfile = new com.model.thrift.game.DPlayerProfile();
              ResPlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 106:
            if (field.Type == TType.List) {
              {
                // The header gives the element count; its element type is not checked, and every
                // element is read as a DProp struct. A count of 0 yields an empty, non-null list
                // with the flag set, so a later Write sends an empty list back.
                ResPropList = new List<com.model.thrift.game.DProp>();
                TList _list235 = iprot.ReadListBegin();
                for( int _i236 = 0; _i236 < _list235.Count; ++_i236)
                {
                  com.model.thrift.game.DProp _elem237;
                  _elem237 = new com.model.thrift.game.DProp();
                  _elem237.Read(iprot);
                  ResPropList.Add(_elem237);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 107:
            if (field.Type == TType.List) {
              {
                ResGemList = new List<com.model.thrift.game.DGem>();
                TList _list238 = iprot.ReadListBegin();
                for( int _i239 = 0; _i239 < _list238.Count; ++_i239)
                {
                  com.model.thrift.game.DGem _elem240;
                  _elem240 = new com.model.thrift.game.DGem();
                  _elem240.Read(iprot);
                  ResGemList.Add(_elem240);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 108:
            if (field.Type == TType.Struct) {
              ResBag = new com.model.thrift.game.DBag();
              ResBag.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 109:
            if (field.Type == TType.List) {
              {
                ResGuardianList = new List<com.model.thrift.game.DGuardian>();
                TList _list241 = iprot.ReadListBegin();
                for( int _i242 = 0; _i242 < _list241.Count; ++_i242)
                {
                  com.model.thrift.game.DGuardian _elem243;
                  _elem243 = new com.model.thrift.game.DGuardian();
                  _elem243.Read(iprot);
                  ResGuardianList.Add(_elem243);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 110:
            if (field.Type == TType.I32) {
              IsKilled = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 111:
            if (field.Type == TType.I32) {
              IsLevelUp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 112:
            if (field.Type == TType.I32) {
              InvaildGuild = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 113:
            if (field.Type == TType.List) {
              {
                // Elements are read as I32 values regardless of the element type stated in the
                // header.
                CulIncProperty = new List<int>();
                TList _list244 = iprot.ReadListBegin();
                for( int _i245 = 0; _i245 < _list244.Count; ++_i245)
                {
                  int _elem246;
                  _elem246 = iprot.ReadI32();
                  CulIncProperty.Add(_elem246);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 114:
            if (field.Type == TType.List) {
              {
                ResFoodList = new List<com.model.thrift.game.DFood>();
                TList _list247 = iprot.ReadListBegin();
                for( int _i248 = 0; _i248 < _list247.Count; ++_i248)
                {
                  com.model.thrift.game.DFood _elem249;
                  _elem249 = new com.model.thrift.game.DFood();
                  _elem249.Read(iprot);
                  ResFoodList.Add(_elem249);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 115:
            if (field.Type == TType.Struct) {
              AwardWrapper = new com.fennodex.framework.message.common.AwardWrapper();
              AwardWrapper.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                // Keys are assigned through the indexer rather than Add, so a repeated key does
                // not throw: entries (a, x) then (a, y) leave a mapped to y.
                Extension = new Dictionary<string, byte[]>();
                TMap _map250 = iprot.ReadMapBegin();
                for( int _i251 = 0; _i251 < _map250.Count; ++_i251)
                {
                  string _key252;
                  byte[] _val253;
                  _key252 = iprot.ReadString();
                  // Values are read as binary, matching the String value type that Write puts in
                  // the map header, since Thrift sends binary data with the string wire type.
                  _val253 = iprot.ReadBinary();
                  Extension[_key252] = _val253;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, including nested structs and containers, so messages
          // carrying extra fields still decode.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every handled or skipped field, keeping protocols that track
        // field nesting in step.
        iprot.ReadFieldEnd();
      }
      // Closes the struct opened by ReadStructBegin; nested Read calls open and close their own,
      // so the calls stay balanced.
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ascending ID order, then the stop marker that ends the reader's
    /// loop. A single TField is reused, and each block overwrites its name, type and ID before
    /// WriteFieldBegin.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MGuardianOperation");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Value-type fields are gated by their flag alone, since they cannot be null.
      if (__isset.opType) {
        field.Name = "opType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpType);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both a non-null value and a set flag; if either is missing, the
      // field is omitted.
      if (GuardianId != null && __isset.guardianId) {
        field.Name = "guardianId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GuardianId);
        oprot.WriteFieldEnd();
      }
      if (__isset.cultivateType) {
        field.Name = "cultivateType";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CultivateType);
        oprot.WriteFieldEnd();
      }
      if (__isset.cultivateGrade) {
        field.Name = "cultivateGrade";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CultivateGrade);
        oprot.WriteFieldEnd();
      }
      if (__isset.trainDamage) {
        field.Name = "trainDamage";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(TrainDamage);
        oprot.WriteFieldEnd();
      }
      if (FoodId != null && __isset.foodId) {
        field.Name = "foodId";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FoodId);
        oprot.WriteFieldEnd();
      }
      if (ResGuild != null && __isset.resGuild) {
        field.Name = "resGuild";
        field.Type = TType.Struct;
        field.ID = 101;
        oprot.WriteFieldBegin(field);
        ResGuild.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGuardian != null && __isset.resGuardian) {
        field.Name = "resGuardian";
        field.Type = TType.Struct;
        field.ID = 102;
        oprot.WriteFieldBegin(field);
        ResGuardian.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGuildMember != null && __isset.resGuildMember) {
        field.Name = "resGuildMember";
        field.Type = TType.Struct;
        field.ID = 103;
        oprot.WriteFieldBegin(field);
        ResGuildMember.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResVipData != null && __isset.resVipData) {
        field.Name = "resVipData";
        field.Type = TType.Struct;
        field.ID = 104;
        oprot.WriteFieldBegin(field);
        ResVipData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPlayerProfile != null && __isset.resPlayerProfile) {
        field.Name = "resPlayerProfile";
        field.Type = TType.Struct;
        field.ID = 105;
        oprot.WriteFieldBegin(field);
        ResPlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPropList != null && __isset.resPropList) {
        field.Name = "resPropList";
        field.Type = TType.List;
        field.ID = 106;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries element type Struct and the count, then each element writes
          // its own struct body, so the elements must be non-null for that call.
          oprot.WriteListBegin(new TList(TType.Struct, ResPropList.Count));
          foreach (com.model.thrift.game.DProp _iter254 in ResPropList)
          {
            _iter254.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResGemList != null && __isset.resGemList) {
        field.Name = "resGemList";
        field.Type = TType.List;
        field.ID = 107;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResGemList.Count));
          foreach (com.model.thrift.game.DGem _iter255 in ResGemList)
          {
            _iter255.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResBag != null && __isset.resBag) {
        field.Name = "resBag";
        field.Type = TType.Struct;
        field.ID = 108;
        oprot.WriteFieldBegin(field);
        ResBag.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGuardianList != null && __isset.resGuardianList) {
        field.Name = "resGuardianList";
        field.Type = TType.List;
        field.ID = 109;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResGuardianList.Count));
          foreach (com.model.thrift.game.DGuardian _iter256 in ResGuardianList)
          {
            _iter256.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.isKilled) {
        field.Name = "isKilled";
        field.Type = TType.I32;
        field.ID = 110;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(IsKilled);
        oprot.WriteFieldEnd();
      }
      if (__isset.isLevelUp) {
        field.Name = "isLevelUp";
        field.Type = TType.I32;
        field.ID = 111;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(IsLevelUp);
        oprot.WriteFieldEnd();
      }
      if (__isset.invaildGuild) {
        field.Name = "invaildGuild";
        field.Type = TType.I32;
        field.ID = 112;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(InvaildGuild);
        oprot.WriteFieldEnd();
      }
      if (CulIncProperty != null && __isset.culIncProperty) {
        field.Name = "culIncProperty";
        field.Type = TType.List;
        field.ID = 113;
        oprot.WriteFieldBegin(field);
        {
          // Elements are written as raw I32 values under an I32 list header, the form Read expects
          // for ID 113.
          oprot.WriteListBegin(new TList(TType.I32, CulIncProperty.Count));
          foreach (int _iter257 in CulIncProperty)
          {
            oprot.WriteI32(_iter257);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResFoodList != null && __isset.resFoodList) {
        field.Name = "resFoodList";
        field.Type = TType.List;
        field.ID = 114;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResFoodList.Count));
          foreach (com.model.thrift.game.DFood _iter258 in ResFoodList)
          {
            _iter258.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AwardWrapper != null && __isset.awardWrapper) {
        field.Name = "awardWrapper";
        field.Type = TType.Struct;
        field.ID = 115;
        oprot.WriteFieldBegin(field);
        AwardWrapper.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          // Both key and value types are declared String: byte arrays go out through WriteBinary,
          // which shares the string wire type, so they line up with Read's ReadString and
          // ReadBinary pair. Entry order follows the dictionary's key enumeration.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter259 in Extension.Keys)
          {
            oprot.WriteString(_iter259);
            oprot.WriteBinary(Extension[_iter259]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Stop marker after the last field; without it the reader's loop would keep reading past
      // this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Prints every property regardless of __isset, so an unset int shows 0 and an unset string
    /// shows nothing after its label. Nested structs use their own ToString or &lt;null&gt;, while
    /// lists and the map are appended as objects, which for List and Dictionary gives the type name
    /// rather than the items.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MGuardianOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",GuardianId: ");
      __sb.Append(GuardianId);
      __sb.Append(",CultivateType: ");
      __sb.Append(CultivateType);
      __sb.Append(",CultivateGrade: ");
      __sb.Append(CultivateGrade);
      __sb.Append(",TrainDamage: ");
      __sb.Append(TrainDamage);
      __sb.Append(",FoodId: ");
      __sb.Append(FoodId);
      __sb.Append(",ResGuild: ");
      __sb.Append(ResGuild== null ? "<null>" : ResGuild.ToString());
      __sb.Append(",ResGuardian: ");
      __sb.Append(ResGuardian== null ? "<null>" : ResGuardian.ToString());
      __sb.Append(",ResGuildMember: ");
      __sb.Append(ResGuildMember== null ? "<null>" : ResGuildMember.ToString());
      __sb.Append(",ResVipData: ");
      __sb.Append(ResVipData== null ? "<null>" : ResVipData.ToString());
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append(ResPlayerProfile== null ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",ResPropList: ");
      __sb.Append(ResPropList);
      __sb.Append(",ResGemList: ");
      __sb.Append(ResGemList);
      __sb.Append(",ResBag: ");
      __sb.Append(ResBag== null ? "<null>" : ResBag.ToString());
      __sb.Append(",ResGuardianList: ");
      __sb.Append(ResGuardianList);
      __sb.Append(",IsKilled: ");
      __sb.Append(IsKilled);
      __sb.Append(",IsLevelUp: ");
      __sb.Append(IsLevelUp);
      __sb.Append(",InvaildGuild: ");
      __sb.Append(InvaildGuild);
      __sb.Append(",CulIncProperty: ");
      __sb.Append(CulIncProperty);
      __sb.Append(",ResFoodList: ");
      __sb.Append(ResFoodList);
      __sb.Append(",AwardWrapper: ");
      __sb.Append(AwardWrapper== null ? "<null>" : AwardWrapper.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
