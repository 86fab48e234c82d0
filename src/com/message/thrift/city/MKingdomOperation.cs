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
  /// Operation codes of MKingdomOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MKingdomOperationConstants {
    public static int SORT = 1;
    public static int RUN = 2;
    public static int ADD_SKILL = 3;
    public static int CHANGE_SKILL = 4;
    public static int CHANGE_EQUIP = 5;
    public static int UNLOAD_EQUIP = 6;
    public static int WEAR_KING_TITLE = 7;
    public static int UNLOAD_KING_TITLE = 8;
    public static int KING_TITLE_TIME_END = 9;
    public static int COMPETITION_MATCHING = 10;
    public static int COMPETITION_SUCCESS = 11;
    public static int COMPETITION_LOSE = 12;
    public static int CHALLENGE_SUCCESS = 13;
    public static int BUY_CHALLENGE_NUM = 14;
  }
  /// <summary>
  /// Kingdom (king) operations: the kingdom ranking, the king scene's RUN request, king skills,
  /// equipment and titles, and the king competition: matching rivals, reporting a fight's win or
  /// loss, and buying more challenge attempts.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MKingdomOperation : TBase
  {
    private int _opType;
    private string _playerId;
    private string _enemyId;
    private int _difficulty;
    private string _skillId;
    private string _skillIdChange;
    private int _indexPoint;
    private string _bagId;
    private string _equipId;
    private string _kingTitleRefId;
    private string _matchingType;
    private com.model.thrift.game.DKingdom _resKingdom;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private List<com.model.thrift.game.DKingdom> _resKingdomList;
    private List<com.model.thrift.game.DKingdom> _resEnemyKings;
    private Dictionary<string, int> _resVipLvList;
    private List<com.model.thrift.game.DEquip> _resEquipList;
    private com.model.thrift.game.DBag _resBag;
    private com.model.thrift.game.DVip _resVip;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool playerId;
      public bool enemyId;
      public bool difficulty;
      public bool skillId;
      public bool skillIdChange;
      public bool indexPoint;
      public bool bagId;
      public bool equipId;
      public bool kingTitleRefId;
      public bool matchingType;
      public bool resKingdom;
      public bool resPlayerProfile;
      public bool resKingdomList;
      public bool resEnemyKings;
      public bool resVipLvList;
      public bool resEquipList;
      public bool resBag;
      public bool resVip;
      public bool extension;
    }

    public MKingdomOperation() {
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

    public string EnemyId
    {
      get
      {
        return _enemyId;
      }
      set
      {
        __isset.enemyId = true;
        this._enemyId = value;
      }
    }

    public int Difficulty
    {
      get
      {
        return _difficulty;
      }
      set
      {
        __isset.difficulty = true;
        this._difficulty = value;
      }
    }

    public string SkillId
    {
      get
      {
        return _skillId;
      }
      set
      {
        __isset.skillId = true;
        this._skillId = value;
      }
    }

    public string SkillIdChange
    {
      get
      {
        return _skillIdChange;
      }
      set
      {
        __isset.skillIdChange = true;
        this._skillIdChange = value;
      }
    }

    public int IndexPoint
    {
      get
      {
        return _indexPoint;
      }
      set
      {
        __isset.indexPoint = true;
        this._indexPoint = value;
      }
    }

    public string BagId
    {
      get
      {
        return _bagId;
      }
      set
      {
        __isset.bagId = true;
        this._bagId = value;
      }
    }

    public string EquipId
    {
      get
      {
        return _equipId;
      }
      set
      {
        __isset.equipId = true;
        this._equipId = value;
      }
    }

    public string KingTitleRefId
    {
      get
      {
        return _kingTitleRefId;
      }
      set
      {
        __isset.kingTitleRefId = true;
        this._kingTitleRefId = value;
      }
    }

    public string MatchingType
    {
      get
      {
        return _matchingType;
      }
      set
      {
        __isset.matchingType = true;
        this._matchingType = value;
      }
    }

    public com.model.thrift.game.DKingdom ResKingdom
    {
      get
      {
        return _resKingdom;
      }
      set
      {
        __isset.resKingdom = true;
        this._resKingdom = value;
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

    public List<com.model.thrift.game.DKingdom> ResKingdomList
    {
      get
      {
        return _resKingdomList;
      }
      set
      {
        __isset.resKingdomList = true;
        this._resKingdomList = value;
      }
    }

    public List<com.model.thrift.game.DKingdom> ResEnemyKings
    {
      get
      {
        return _resEnemyKings;
      }
      set
      {
        __isset.resEnemyKings = true;
        this._resEnemyKings = value;
      }
    }

    public Dictionary<string, int> ResVipLvList
    {
      get
      {
        return _resVipLvList;
      }
      set
      {
        __isset.resVipLvList = true;
        this._resVipLvList = value;
      }
    }

    public List<com.model.thrift.game.DEquip> ResEquipList
    {
      get
      {
        return _resEquipList;
      }
      set
      {
        __isset.resEquipList = true;
        this._resEquipList = value;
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

    public com.model.thrift.game.DVip ResVip
    {
      get
      {
        return _resVip;
      }
      set
      {
        __isset.resVip = true;
        this._resVip = value;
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
              PlayerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              EnemyId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Difficulty = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              SkillId = iprot.ReadString();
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
            if (field.Type == TType.I32) {
              IndexPoint = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              BagId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              EquipId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              KingTitleRefId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              MatchingType = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              ResKingdom = new com.model.thrift.game.DKingdom();
              ResKingdom.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              ResPlayerProfile = new com.model.thrift.game.DPlayerProfile();
              ResPlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.List) {
              {
                ResKingdomList = new List<com.model.thrift.game.DKingdom>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DKingdom _elem3;
                  _elem3 = new com.model.thrift.game.DKingdom();
                  _elem3.Read(iprot);
                  ResKingdomList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.List) {
              {
                ResEnemyKings = new List<com.model.thrift.game.DKingdom>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  com.model.thrift.game.DKingdom _elem6;
                  _elem6 = new com.model.thrift.game.DKingdom();
                  _elem6.Read(iprot);
                  ResEnemyKings.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Map) {
              {
                ResVipLvList = new Dictionary<string, int>();
                TMap _map7 = iprot.ReadMapBegin();
                for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
                {
                  string _key9;
                  int _val10;
                  _key9 = iprot.ReadString();
                  _val10 = iprot.ReadI32();
                  ResVipLvList[_key9] = _val10;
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
                ResEquipList = new List<com.model.thrift.game.DEquip>();
                TList _list11 = iprot.ReadListBegin();
                for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
                {
                  com.model.thrift.game.DEquip _elem13;
                  _elem13 = new com.model.thrift.game.DEquip();
                  _elem13.Read(iprot);
                  ResEquipList.Add(_elem13);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Struct) {
              ResBag = new com.model.thrift.game.DBag();
              ResBag.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Struct) {
              ResVip = new com.model.thrift.game.DVip();
              ResVip.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map14 = iprot.ReadMapBegin();
                for( int _i15 = 0; _i15 < _map14.Count; ++_i15)
                {
                  string _key16;
                  byte[] _val17;
                  _key16 = iprot.ReadString();
                  _val17 = iprot.ReadBinary();
                  Extension[_key16] = _val17;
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
      TStruct struc = new TStruct("MKingdomOperation");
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
      if (EnemyId != null && __isset.enemyId) {
        field.Name = "enemyId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EnemyId);
        oprot.WriteFieldEnd();
      }
      if (__isset.difficulty) {
        field.Name = "difficulty";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Difficulty);
        oprot.WriteFieldEnd();
      }
      if (SkillId != null && __isset.skillId) {
        field.Name = "skillId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(SkillId);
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
      if (__isset.indexPoint) {
        field.Name = "indexPoint";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(IndexPoint);
        oprot.WriteFieldEnd();
      }
      if (BagId != null && __isset.bagId) {
        field.Name = "bagId";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BagId);
        oprot.WriteFieldEnd();
      }
      if (EquipId != null && __isset.equipId) {
        field.Name = "equipId";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EquipId);
        oprot.WriteFieldEnd();
      }
      if (KingTitleRefId != null && __isset.kingTitleRefId) {
        field.Name = "kingTitleRefId";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(KingTitleRefId);
        oprot.WriteFieldEnd();
      }
      if (MatchingType != null && __isset.matchingType) {
        field.Name = "matchingType";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MatchingType);
        oprot.WriteFieldEnd();
      }
      if (ResKingdom != null && __isset.resKingdom) {
        field.Name = "resKingdom";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        ResKingdom.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPlayerProfile != null && __isset.resPlayerProfile) {
        field.Name = "resPlayerProfile";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        ResPlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResKingdomList != null && __isset.resKingdomList) {
        field.Name = "resKingdomList";
        field.Type = TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResKingdomList.Count));
          foreach (com.model.thrift.game.DKingdom _iter18 in ResKingdomList)
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResEnemyKings != null && __isset.resEnemyKings) {
        field.Name = "resEnemyKings";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResEnemyKings.Count));
          foreach (com.model.thrift.game.DKingdom _iter19 in ResEnemyKings)
          {
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResVipLvList != null && __isset.resVipLvList) {
        field.Name = "resVipLvList";
        field.Type = TType.Map;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, ResVipLvList.Count));
          foreach (string _iter20 in ResVipLvList.Keys)
          {
            oprot.WriteString(_iter20);
            oprot.WriteI32(ResVipLvList[_iter20]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResEquipList != null && __isset.resEquipList) {
        field.Name = "resEquipList";
        field.Type = TType.List;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResEquipList.Count));
          foreach (com.model.thrift.game.DEquip _iter21 in ResEquipList)
          {
            _iter21.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResBag != null && __isset.resBag) {
        field.Name = "resBag";
        field.Type = TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        ResBag.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResVip != null && __isset.resVip) {
        field.Name = "resVip";
        field.Type = TType.Struct;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        ResVip.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter22 in Extension.Keys)
          {
            oprot.WriteString(_iter22);
            oprot.WriteBinary(Extension[_iter22]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MKingdomOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(",EnemyId: ");
      __sb.Append(EnemyId);
      __sb.Append(",Difficulty: ");
      __sb.Append(Difficulty);
      __sb.Append(",SkillId: ");
      __sb.Append(SkillId);
      __sb.Append(",SkillIdChange: ");
      __sb.Append(SkillIdChange);
      __sb.Append(",IndexPoint: ");
      __sb.Append(IndexPoint);
      __sb.Append(",BagId: ");
      __sb.Append(BagId);
      __sb.Append(",EquipId: ");
      __sb.Append(EquipId);
      __sb.Append(",KingTitleRefId: ");
      __sb.Append(KingTitleRefId);
      __sb.Append(",MatchingType: ");
      __sb.Append(MatchingType);
      __sb.Append(",ResKingdom: ");
      __sb.Append((ResKingdom == null) ? "<null>" : ResKingdom.ToString());
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append((ResPlayerProfile == null) ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",ResKingdomList: ");
      __sb.Append(ResKingdomList);
      __sb.Append(",ResEnemyKings: ");
      __sb.Append(ResEnemyKings);
      __sb.Append(",ResVipLvList: ");
      __sb.Append(ResVipLvList);
      __sb.Append(",ResEquipList: ");
      __sb.Append(ResEquipList);
      __sb.Append(",ResBag: ");
      __sb.Append((ResBag == null) ? "<null>" : ResBag.ToString());
      __sb.Append(",ResVip: ");
      __sb.Append((ResVip == null) ? "<null>" : ResVip.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
