/*
 * Carries one message of 29 optional fields and moves it to and from a Thrift protocol stream.
 * Fields 1 to 14 hold ints, a bool, strings and a string list; fields 101 to 114 hold nested game
 * structs and lists of them; field 1000 holds a string-to-bytes extension map. Every property
 * setter raises a matching flag in the public __isset struct, and Read and Write share that flag
 * set. Read fills the object through those setters, so each field it decodes is marked present.
 * Write then emits only marked fields in ascending ID order and ends with a stop marker that Read
 * relies on to finish.
 */
using System.Text;
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;

namespace com.message.thrift.city {
  [Serializable]
  public class MKingdomSeasonOperation : TBase {
    /// <summary>
    /// Backing fields hold the raw values. The int and bool fields read as 0 or false until set, so
    /// only the matching __isset flag tells a real zero from an absent field.
    /// </summary>
    private int _opType;
    private string _playerId;
    private string _equipId;
    private string _skillId;
    private string _bagId;
    private string _skillIdChange;
    private bool _success;
    private string _enemyId;
    private int _indexPoint;
    private int _taxAll;
    private int _difficulty;
    private int _result;
    private List<string> _teamList;
    private string _maId;
    /// <summary>
    /// From here down to the ranking field, the values are nested structs and lists of them. Their
    /// own Read and Write methods do the encoding, and this class only frames each one as a field.
    /// </summary>
    private com.model.thrift.game.DKingdom _resKingdom;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private com.model.thrift.game.DKingdomSeason _resKingdomSeason;
    private List<com.model.thrift.game.DKingdom> _resEnemyKings;
    private List<com.model.thrift.game.DKingdom> _resKingdomList;
    private string _matchingType;
    private List<com.model.thrift.game.DKingdomSeasonMatching> _matchingList;
    private com.model.thrift.game.DKingdomSeasonStage _seasonStage;
    private com.model.thrift.game.DKingdomSeasonMatching _selfMatch;
    private List<com.model.thrift.game.DKingdomSeasonStage> _seasonStageList;
    private com.model.thrift.game.DKingdomSeasonStage _thridSeasonStage;
    private com.model.thrift.game.DKingdomSeasonMatching _thridMatch;
    private List<com.model.thrift.game.DKingdom> _resTopTenKingdomList;
    private com.model.thrift.game.DKingSeasonRanking _seasonRanking;
    /// <summary>
    /// Extension maps string keys to raw byte arrays and travels as field ID 1000, apart from both
    /// numbered ranges.
    /// </summary>
    private Dictionary<string, byte[]> _extension;

    /// <summary>
    /// Every property follows this pattern: the getter returns the backing field, and the setter
    /// stores the value and raises the matching __isset flag. Assigning null still raises the flag,
    /// but Write skips null reference fields, so a null never reaches the stream.
    /// </summary>
    public int OpType {
      get {
        return _opType;
      }
      set {
        __isset.opType = true;
        this._opType = value;
      }
    }

    public string PlayerId {
      get {
        return _playerId;
      }
      set {
        __isset.playerId = true;
        this._playerId = value;
      }
    }

    public string EquipId {
      get {
        return _equipId;
      }
      set {
        __isset.equipId = true;
        this._equipId = value;
      }
    }

    public string SkillId {
      get {
        return _skillId;
      }
      set {
        __isset.skillId = true;
        this._skillId = value;
      }
    }

    public string BagId {
      get {
        return _bagId;
      }
      set {
        __isset.bagId = true;
        this._bagId = value;
      }
    }

    public string SkillIdChange {
      get {
        return _skillIdChange;
      }
      set {
        __isset.skillIdChange = true;
        this._skillIdChange = value;
      }
    }

    /// <summary>
    /// Success has no null state, so once it has been set it is always written, even when false.
    /// Only the __isset.success flag keeps an untouched false off the wire.
    /// </summary>
    public bool Success {
      get {
        return _success;
      }
      set {
        __isset.success = true;
        this._success = value;
      }
    }

    public string EnemyId {
      get {
        return _enemyId;
      }
      set {
        __isset.enemyId = true;
        this._enemyId = value;
      }
    }

    public int IndexPoint {
      get {
        return _indexPoint;
      }
      set {
        __isset.indexPoint = true;
        this._indexPoint = value;
      }
    }

    public int TaxAll {
      get {
        return _taxAll;
      }
      set {
        __isset.taxAll = true;
        this._taxAll = value;
      }
    }

    public int Difficulty {
      get {
        return _difficulty;
      }
      set {
        __isset.difficulty = true;
        this._difficulty = value;
      }
    }

    public int Result {
      get {
        return _result;
      }
      set {
        __isset.result = true;
        this._result = value;
      }
    }

    /// <summary>
    /// The setter keeps the list reference it is given. Items added to that list afterwards are
    /// included by the next Write, which reads Count at the moment it writes.
    /// </summary>
    public List<string> TeamList {
      get {
        return _teamList;
      }
      set {
        __isset.teamList = true;
        this._teamList = value;
      }
    }

    public string MaId {
      get {
        return _maId;
      }
      set {
        __isset.maId = true;
        this._maId = value;
      }
    }

    /// <summary>
    /// The setter stores the struct reference, so later changes made through that reference are
    /// what the next Write encodes.
    /// </summary>
    public com.model.thrift.game.DKingdom ResKingdom {
      get {
        return _resKingdom;
      }
      set {
        __isset.resKingdom = true;
        this._resKingdom = value;
      }
    }

    public com.model.thrift.game.DPlayerProfile ResPlayerProfile {
      get {
        return _resPlayerProfile;
      }
      set {
        __isset.resPlayerProfile = true;
        this._resPlayerProfile = value;
      }
    }

    public com.model.thrift.game.DKingdomSeason ResKingdomSeason {
      get {
        return _resKingdomSeason;
      }
      set {
        __isset.resKingdomSeason = true;
        this._resKingdomSeason = value;
      }
    }

    public List<com.model.thrift.game.DKingdom> ResEnemyKings {
      get {
        return _resEnemyKings;
      }
      set {
        __isset.resEnemyKings = true;
        this._resEnemyKings = value;
      }
    }

    public List<com.model.thrift.game.DKingdom> ResKingdomList {
      get {
        return _resKingdomList;
      }
      set {
        __isset.resKingdomList = true;
        this._resKingdomList = value;
      }
    }

    public string MatchingType {
      get {
        return _matchingType;
      }
      set {
        __isset.matchingType = true;
        this._matchingType = value;
      }
    }

    public List<com.model.thrift.game.DKingdomSeasonMatching> MatchingList {
      get {
        return _matchingList;
      }
      set {
        __isset.matchingList = true;
        this._matchingList = value;
      }
    }

    public com.model.thrift.game.DKingdomSeasonStage SeasonStage {
      get {
        return _seasonStage;
      }
      set {
        __isset.seasonStage = true;
        this._seasonStage = value;
      }
    }

    public com.model.thrift.game.DKingdomSeasonMatching SelfMatch {
      get {
        return _selfMatch;
      }
      set {
        __isset.selfMatch = true;
        this._selfMatch = value;
      }
    }

    public List<com.model.thrift.game.DKingdomSeasonStage> SeasonStageList {
      get {
        return _seasonStageList;
      }
      set {
        __isset.seasonStageList = true;
        this._seasonStageList = value;
      }
    }

    /// <summary>
    /// A second DKingdomSeasonStage kept beside SeasonStage, with its own ID 111 and its own flag;
    /// the two are read and written independently.
    /// </summary>
    public com.model.thrift.game.DKingdomSeasonStage ThridSeasonStage {
      get {
        return _thridSeasonStage;
      }
      set {
        __isset.thridSeasonStage = true;
        this._thridSeasonStage = value;
      }
    }

    public com.model.thrift.game.DKingdomSeasonMatching ThridMatch {
      get {
        return _thridMatch;
      }
      set {
        __isset.thridMatch = true;
        this._thridMatch = value;
      }
    }

    public List<com.model.thrift.game.DKingdom> ResTopTenKingdomList {
      get {
        return _resTopTenKingdomList;
      }
      set {
        __isset.resTopTenKingdomList = true;
        this._resTopTenKingdomList = value;
      }
    }

    public com.model.thrift.game.DKingSeasonRanking SeasonRanking {
      get {
        return _seasonRanking;
      }
      set {
        __isset.seasonRanking = true;
        this._seasonRanking = value;
      }
    }

    /// <summary>
    /// Dictionary rejects null keys, so every entry has a string key. Each value is a byte array
    /// written as binary.
    /// </summary>
    public Dictionary<string, byte[]> Extension {
      get {
        return _extension;
      }
      set {
        __isset.extension = true;
        this._extension = value;
      }
    }


    /// <summary>
    /// One presence flag per field, all false on a new object. The field is public, so a caller can
    /// clear a flag directly; Write then omits that field without the stored value changing.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// This is a struct, so copying __isset copies the flags by value, and changing the copy does
    /// not affect the object.
    /// </summary>
    [Serializable]
    public struct Isset {
      public bool opType;
      public bool playerId;
      public bool equipId;
      public bool skillId;
      public bool bagId;
      public bool skillIdChange;
      public bool success;
      public bool enemyId;
      public bool indexPoint;
      public bool taxAll;
      public bool difficulty;
      public bool result;
      public bool teamList;
      public bool maId;
      public bool resKingdom;
      public bool resPlayerProfile;
      public bool resKingdomSeason;
      public bool resEnemyKings;
      public bool resKingdomList;
      public bool matchingType;
      public bool matchingList;
      public bool seasonStage;
      public bool selfMatch;
      public bool seasonStageList;
      public bool thridSeasonStage;
      public bool thridMatch;
      public bool resTopTenKingdomList;
      public bool seasonRanking;
      public bool extension;
    }

    /// <summary>
    /// Leaves every field at its default and every flag false, so Write on a fresh instance emits
    /// only the struct framing and the stop marker.
    /// </summary>
    public MKingdomSeasonOperation() {
    }

    /// <summary>
    /// Decodes one struct from iprot, field by field, until the stop marker. Fields absent from the
    /// stream keep whatever this instance held before, so a second Read on a reused instance can
    /// mix old and new values. A field that appears twice ends with the last value read.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      // Each pass reads one field header, and the loop exits only on the stop type.
      while (true)
      {
        field = iprot.ReadFieldBegin();
        // Write emits this marker after its last field, which is how the two methods agree on
        // where the struct ends.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch goes by numeric field ID, not by name. Renaming a property leaves the wire
        // format unchanged, while changing an ID breaks agreement with the other side of the
        // stream.
        switch (field.ID)
        {
          case 1:
            // Every case checks the wire type before reading. On a mismatch, such as field 1
            // arriving as a string, TProtocolUtil.Skip consumes the value so the stream stays
            // aligned, and OpType keeps its previous value and flag.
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
              EquipId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              SkillId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              BagId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              SkillIdChange = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              Success = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              EnemyId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              IndexPoint = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              TaxAll = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Difficulty = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              Result = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one before elements are read, and the loop runs
                // exactly the count from the list header. A count of 0 leaves an empty, non-null
                // list with its flag set.
                TeamList = new List<string>();
                TList _list3 = iprot.ReadListBegin();
                for( int _i4 = 0; _i4 < _list3.Count; ++_i4)
                {
                  string _elem5 = null;
                  _elem5 = iprot.ReadString();
                  TeamList.Add(_elem5);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.String) {
              MaId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 101:
            if (field.Type == TType.Struct) {
              // The nested struct is created and assigned through the setter before its own Read
              // runs, so the flag is already set while the inner fields are being decoded.
              ResKingdom = new com.model.thrift.game.DKingdom();
              ResKingdom.Read(iprot);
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
              ResKingdomSeason = new com.model.thrift.game.DKingdomSeason();
              ResKingdomSeason.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 104:
            if (field.Type == TType.List) {
              {
                // Each element gets its own struct instance, whose Read consumes exactly one
                // nested struct from the stream. Elements are appended in stream order.
                ResEnemyKings = new List<com.model.thrift.game.DKingdom>();
                TList _list6 = iprot.ReadListBegin();
                for( int _i7 = 0; _i7 < _list6.Count; ++_i7)
                {
                  com.model.thrift.game.DKingdom _elem8 = new com.model.thrift.game.DKingdom();
                  _elem8 = new com.model.thrift.game.DKingdom();
                  _elem8.Read(iprot);
                  ResEnemyKings.Add(_elem8);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 105:
            if (field.Type == TType.List) {
              {
                ResKingdomList = new List<com.model.thrift.game.DKingdom>();
                TList _list9 = iprot.ReadListBegin();
                for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                {
                  com.model.thrift.game.DKingdom _elem11 = new com.model.thrift.game.DKingdom();
                  _elem11 = new com.model.thrift.game.DKingdom();
                  _elem11.Read(iprot);
                  ResKingdomList.Add(_elem11);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 106:
            if (field.Type == TType.String) {
              MatchingType = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 107:
            if (field.Type == TType.List) {
              {
                MatchingList = new List<com.model.thrift.game.DKingdomSeasonMatching>();
                TList _list12 = iprot.ReadListBegin();
                for( int _i13 = 0; _i13 < _list12.Count; ++_i13)
                {
                  com.model.thrift.game.DKingdomSeasonMatching _elem14 = new com.model.thrift.game.DKingdomSeasonMatching();
                  _elem14 = new com.model.thrift.game.DKingdomSeasonMatching();
                  _elem14.Read(iprot);
                  MatchingList.Add(_elem14);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 108:
            if (field.Type == TType.Struct) {
              SeasonStage = new com.model.thrift.game.DKingdomSeasonStage();
              SeasonStage.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 109:
            if (field.Type == TType.Struct) {
              SelfMatch = new com.model.thrift.game.DKingdomSeasonMatching();
              SelfMatch.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 110:
            if (field.Type == TType.List) {
              {
                SeasonStageList = new List<com.model.thrift.game.DKingdomSeasonStage>();
                TList _list15 = iprot.ReadListBegin();
                for( int _i16 = 0; _i16 < _list15.Count; ++_i16)
                {
                  com.model.thrift.game.DKingdomSeasonStage _elem17 = new com.model.thrift.game.DKingdomSeasonStage();
                  _elem17 = new com.model.thrift.game.DKingdomSeasonStage();
                  _elem17.Read(iprot);
                  SeasonStageList.Add(_elem17);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 111:
            if (field.Type == TType.Struct) {
              ThridSeasonStage = new com.model.thrift.game.DKingdomSeasonStage();
              ThridSeasonStage.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 112:
            if (field.Type == TType.Struct) {
              ThridMatch = new com.model.thrift.game.DKingdomSeasonMatching();
              ThridMatch.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 113:
            if (field.Type == TType.List) {
              {
                ResTopTenKingdomList = new List<com.model.thrift.game.DKingdom>();
                TList _list18 = iprot.ReadListBegin();
                for( int _i19 = 0; _i19 < _list18.Count; ++_i19)
                {
                  com.model.thrift.game.DKingdom _elem20 = new com.model.thrift.game.DKingdom();
                  _elem20 = new com.model.thrift.game.DKingdom();
                  _elem20.Read(iprot);
                  ResTopTenKingdomList.Add(_elem20);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 114:
            if (field.Type == TType.Struct) {
              SeasonRanking = new com.model.thrift.game.DKingSeasonRanking();
              SeasonRanking.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // The map header's count drives the loop, which reads a string key and then a binary
          // value for each entry.
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map21 = iprot.ReadMapBegin();
                for( int _i22 = 0; _i22 < _map21.Count; ++_i22)
                {
                  string _key23 = iprot.ReadString();
                  byte[] _val24 = iprot.ReadBinary();
                  // The indexer is used rather than Add, so a repeated key in the stream
                  // overwrites the earlier value instead of throwing.
                  Extension[_key23] = _val24;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any ID this class does not handle is skipped whole, so the remaining fields of the
          // struct still decode.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Every case ends the field here, skipped ones included, which keeps the protocol's field
        // framing balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Encodes the object into oprot, deciding presence field by field. Int and bool fields need
    /// only their __isset flag, while reference fields need both the flag and a non-null value. For
    /// example, after PlayerId = "p1" and Difficulty = 0, only fields 2 and 11 are written; a
    /// never-set Result stays out even though it reads as 0.
    /// </summary>
    public void Write(TProtocol oprot) {
      // The struct name is metadata for the protocol; reading back goes by field IDs alone, as
      // Read shows.
      TStruct struc = new TStruct("MKingdomSeasonOperation");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field. Name, Type and ID are all overwritten before each
      // WriteFieldBegin, so nothing carries over from the previous field.
      TField field = new TField();
      // Fields go out in ascending ID order: 1 to 14, then 101 to 114, then 1000. Read accepts any
      // order, but this fixed sequence keeps output stable for the same contents.
      if (__isset.opType) {
        field.Name = "opType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpType);
        oprot.WriteFieldEnd();
      }
      // The null test makes a property set to null count as absent, so WriteString is never handed
      // a null.
      if (PlayerId != null && __isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (EquipId != null && __isset.equipId) {
        field.Name = "equipId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EquipId);
        oprot.WriteFieldEnd();
      }
      if (SkillId != null && __isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SkillId);
        oprot.WriteFieldEnd();
      }
      if (BagId != null && __isset.bagId) {
        field.Name = "bagId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BagId);
        oprot.WriteFieldEnd();
      }
      if (SkillIdChange != null && __isset.skillIdChange) {
        field.Name = "skillIdChange";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SkillIdChange);
        oprot.WriteFieldEnd();
      }
      // Like the int fields, Success needs only its flag, so an explicitly set false is still
      // written.
      if (__isset.success) {
        field.Name = "success";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Success);
        oprot.WriteFieldEnd();
      }
      if (EnemyId != null && __isset.enemyId) {
        field.Name = "enemyId";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EnemyId);
        oprot.WriteFieldEnd();
      }
      if (__isset.indexPoint) {
        field.Name = "indexPoint";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(IndexPoint);
        oprot.WriteFieldEnd();
      }
      if (__isset.taxAll) {
        field.Name = "taxAll";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TaxAll);
        oprot.WriteFieldEnd();
      }
      if (__isset.difficulty) {
        field.Name = "difficulty";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Difficulty);
        oprot.WriteFieldEnd();
      }
      if (__isset.result) {
        field.Name = "result";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Result);
        oprot.WriteFieldEnd();
      }
      if (TeamList != null && __isset.teamList) {
        field.Name = "teamList";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and the Count taken now, and Read loops over
          // exactly that count. Changing the list during the foreach below would throw.
          oprot.WriteListBegin(new TList(TType.String, TeamList.Count));
          foreach (string _iter25 in TeamList)
          {
            // Elements are written in list order, and Read keeps that order when it rebuilds the
            // list.
            oprot.WriteString(_iter25);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MaId != null && __isset.maId) {
        field.Name = "maId";
        field.Type = TType.String;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MaId);
        oprot.WriteFieldEnd();
      }
      if (ResKingdom != null && __isset.resKingdom) {
        field.Name = "resKingdom";
        field.Type = TType.Struct;
        field.ID = 101;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own fields and its own stop marker between this field's
        // begin and end calls.
        ResKingdom.Write(oprot);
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
      if (ResKingdomSeason != null && __isset.resKingdomSeason) {
        field.Name = "resKingdomSeason";
        field.Type = TType.Struct;
        field.ID = 103;
        oprot.WriteFieldBegin(field);
        ResKingdomSeason.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResEnemyKings != null && __isset.resEnemyKings) {
        field.Name = "resEnemyKings";
        field.Type = TType.List;
        field.ID = 104;
        oprot.WriteFieldBegin(field);
        {
          // Declaring the element type as Struct lets Read call each element's Read in turn, and
          // each element writes itself completely.
          oprot.WriteListBegin(new TList(TType.Struct, ResEnemyKings.Count));
          foreach (com.model.thrift.game.DKingdom _iter26 in ResEnemyKings)
          {
            _iter26.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResKingdomList != null && __isset.resKingdomList) {
        field.Name = "resKingdomList";
        field.Type = TType.List;
        field.ID = 105;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResKingdomList.Count));
          foreach (com.model.thrift.game.DKingdom _iter27 in ResKingdomList)
          {
            _iter27.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (MatchingType != null && __isset.matchingType) {
        field.Name = "matchingType";
        field.Type = TType.String;
        field.ID = 106;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MatchingType);
        oprot.WriteFieldEnd();
      }
      if (MatchingList != null && __isset.matchingList) {
        field.Name = "matchingList";
        field.Type = TType.List;
        field.ID = 107;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, MatchingList.Count));
          foreach (com.model.thrift.game.DKingdomSeasonMatching _iter28 in MatchingList)
          {
            _iter28.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SeasonStage != null && __isset.seasonStage) {
        field.Name = "seasonStage";
        field.Type = TType.Struct;
        field.ID = 108;
        oprot.WriteFieldBegin(field);
        SeasonStage.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SelfMatch != null && __isset.selfMatch) {
        field.Name = "selfMatch";
        field.Type = TType.Struct;
        field.ID = 109;
        oprot.WriteFieldBegin(field);
        SelfMatch.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SeasonStageList != null && __isset.seasonStageList) {
        field.Name = "seasonStageList";
        field.Type = TType.List;
        field.ID = 110;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SeasonStageList.Count));
          foreach (com.model.thrift.game.DKingdomSeasonStage _iter29 in SeasonStageList)
          {
            _iter29.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ThridSeasonStage != null && __isset.thridSeasonStage) {
        field.Name = "thridSeasonStage";
        field.Type = TType.Struct;
        field.ID = 111;
        oprot.WriteFieldBegin(field);
        ThridSeasonStage.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ThridMatch != null && __isset.thridMatch) {
        field.Name = "thridMatch";
        field.Type = TType.Struct;
        field.ID = 112;
        oprot.WriteFieldBegin(field);
        ThridMatch.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResTopTenKingdomList != null && __isset.resTopTenKingdomList) {
        field.Name = "resTopTenKingdomList";
        field.Type = TType.List;
        field.ID = 113;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResTopTenKingdomList.Count));
          foreach (com.model.thrift.game.DKingdom _iter30 in ResTopTenKingdomList)
          {
            _iter30.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SeasonRanking != null && __isset.seasonRanking) {
        field.Name = "seasonRanking";
        field.Type = TType.Struct;
        field.ID = 114;
        oprot.WriteFieldBegin(field);
        SeasonRanking.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          // The value type is declared as String because Thrift binary values use the string wire
          // type. WriteBinary then writes each byte array.
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          // Entries follow the dictionary's enumeration order, which comes from how the map was
          // filled rather than from key values. Read stores by key, so order does not matter to
          // it.
          foreach (string _iter31 in Extension.Keys)
          {
            oprot.WriteString(_iter31);
            oprot.WriteBinary(Extension[_iter31]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // This stop marker ends Read's loop. Without it, a reader would treat the following bytes as
      // another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Builds a one-line text dump of every field in ID order, whether set or not. It ignores
    /// __isset, so unset ints print as 0 and an unset bool prints as False, and the dump cannot
    /// show which fields Write would emit.
    /// </summary>
    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MKingdomSeasonOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",PlayerId: ");
      // A null string appends nothing, so an unset PlayerId shows as an empty gap after its label.
      __sb.Append(PlayerId);
      __sb.Append(",EquipId: ");
      __sb.Append(EquipId);
      __sb.Append(",SkillId: ");
      __sb.Append(SkillId);
      __sb.Append(",BagId: ");
      __sb.Append(BagId);
      __sb.Append(",SkillIdChange: ");
      __sb.Append(SkillIdChange);
      __sb.Append(",Success: ");
      __sb.Append(Success);
      __sb.Append(",EnemyId: ");
      __sb.Append(EnemyId);
      __sb.Append(",IndexPoint: ");
      __sb.Append(IndexPoint);
      __sb.Append(",TaxAll: ");
      __sb.Append(TaxAll);
      __sb.Append(",Difficulty: ");
      __sb.Append(Difficulty);
      __sb.Append(",Result: ");
      __sb.Append(Result);
      __sb.Append(",TeamList: ");
      // Lists and the map are appended as objects, which calls their ToString. For List and
      // Dictionary that gives the type name rather than the contents, and a null appends nothing.
      __sb.Append(TeamList);
      __sb.Append(",MaId: ");
      __sb.Append(MaId);
      __sb.Append(",ResKingdom: ");
      // Nested structs are checked for null so a missing one prints as <null>; a set struct
      // contributes its own ToString text.
      __sb.Append(ResKingdom == null ? "<null>" : ResKingdom.ToString());
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append(ResPlayerProfile == null ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",ResKingdomSeason: ");
      __sb.Append(ResKingdomSeason == null ? "<null>" : ResKingdomSeason.ToString());
      __sb.Append(",ResEnemyKings: ");
      __sb.Append(ResEnemyKings);
      __sb.Append(",ResKingdomList: ");
      __sb.Append(ResKingdomList);
      __sb.Append(",MatchingType: ");
      __sb.Append(MatchingType);
      __sb.Append(",MatchingList: ");
      __sb.Append(MatchingList);
      __sb.Append(",SeasonStage: ");
      __sb.Append(SeasonStage == null ? "<null>" : SeasonStage.ToString());
      __sb.Append(",SelfMatch: ");
      __sb.Append(SelfMatch == null ? "<null>" : SelfMatch.ToString());
      __sb.Append(",SeasonStageList: ");
      __sb.Append(SeasonStageList);
      __sb.Append(",ThridSeasonStage: ");
      __sb.Append(ThridSeasonStage == null ? "<null>" : ThridSeasonStage.ToString());
      __sb.Append(",ThridMatch: ");
      __sb.Append(ThridMatch == null ? "<null>" : ThridMatch.ToString());
      __sb.Append(",ResTopTenKingdomList: ");
      __sb.Append(ResTopTenKingdomList);
      __sb.Append(",SeasonRanking: ");
      __sb.Append(SeasonRanking == null ? "<null>" : SeasonRanking.ToString());
      __sb.Append(",Extension: ");
      // The closing parenthesis is appended after the last field, so the output always starts with
      // the type name and ends with ")".
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }
}
