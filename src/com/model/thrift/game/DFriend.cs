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
  /// A player's social record as seen by friends: identity, level, kingdom, login time, friend/request lists, diamond gifting and goodwill state.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DFriend : TBase
  {
    private string _id_I;
    private long _mark;
    private string _nickName_K;
    private int _level;
    private int _vipLv;
    private long _lastLoginTime;
    private com.model.thrift.game.DKingdom _kingdom;
    private List<string> _playerList;
    private List<string> _requestFriendList;
    private List<string> _giveDiamondList;
    private List<string> _getDiamondList;
    private Dictionary<string, int> _judgeFriendBox;
    private bool _canBeAssist;
    private int _heroNum;
    private int _expansionNum;
    private int _buildingNum;
    private Dictionary<int, string> _levelRecord;
    private string _friendStovePlayerId;
    private int _favourableDegree;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool mark;
      public bool nickName_K;
      public bool level;
      public bool vipLv;
      public bool lastLoginTime;
      public bool kingdom;
      public bool playerList;
      public bool requestFriendList;
      public bool giveDiamondList;
      public bool getDiamondList;
      public bool judgeFriendBox;
      public bool canBeAssist;
      public bool heroNum;
      public bool expansionNum;
      public bool buildingNum;
      public bool levelRecord;
      public bool friendStovePlayerId;
      public bool favourableDegree;
    }

    public DFriend() {
    }

    public string Id_I
    {
      get
      {
        return _id_I;
      }
      set
      {
        __isset.id_I = true;
        this._id_I = value;
      }
    }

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

    public string NickName_K
    {
      get
      {
        return _nickName_K;
      }
      set
      {
        __isset.nickName_K = true;
        this._nickName_K = value;
      }
    }

    public int Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
      }
    }

    public int VipLv
    {
      get
      {
        return _vipLv;
      }
      set
      {
        __isset.vipLv = true;
        this._vipLv = value;
      }
    }

    public long LastLoginTime
    {
      get
      {
        return _lastLoginTime;
      }
      set
      {
        __isset.lastLoginTime = true;
        this._lastLoginTime = value;
      }
    }

    public com.model.thrift.game.DKingdom Kingdom
    {
      get
      {
        return _kingdom;
      }
      set
      {
        __isset.kingdom = true;
        this._kingdom = value;
      }
    }

    public List<string> PlayerList
    {
      get
      {
        return _playerList;
      }
      set
      {
        __isset.playerList = true;
        this._playerList = value;
      }
    }

    public List<string> RequestFriendList
    {
      get
      {
        return _requestFriendList;
      }
      set
      {
        __isset.requestFriendList = true;
        this._requestFriendList = value;
      }
    }

    public List<string> GiveDiamondList
    {
      get
      {
        return _giveDiamondList;
      }
      set
      {
        __isset.giveDiamondList = true;
        this._giveDiamondList = value;
      }
    }

    public List<string> GetDiamondList
    {
      get
      {
        return _getDiamondList;
      }
      set
      {
        __isset.getDiamondList = true;
        this._getDiamondList = value;
      }
    }

    public Dictionary<string, int> JudgeFriendBox
    {
      get
      {
        return _judgeFriendBox;
      }
      set
      {
        __isset.judgeFriendBox = true;
        this._judgeFriendBox = value;
      }
    }

    public bool CanBeAssist
    {
      get
      {
        return _canBeAssist;
      }
      set
      {
        __isset.canBeAssist = true;
        this._canBeAssist = value;
      }
    }

    public int HeroNum
    {
      get
      {
        return _heroNum;
      }
      set
      {
        __isset.heroNum = true;
        this._heroNum = value;
      }
    }

    public int ExpansionNum
    {
      get
      {
        return _expansionNum;
      }
      set
      {
        __isset.expansionNum = true;
        this._expansionNum = value;
      }
    }

    public int BuildingNum
    {
      get
      {
        return _buildingNum;
      }
      set
      {
        __isset.buildingNum = true;
        this._buildingNum = value;
      }
    }

    public Dictionary<int, string> LevelRecord
    {
      get
      {
        return _levelRecord;
      }
      set
      {
        __isset.levelRecord = true;
        this._levelRecord = value;
      }
    }

    public string FriendStovePlayerId
    {
      get
      {
        return _friendStovePlayerId;
      }
      set
      {
        __isset.friendStovePlayerId = true;
        this._friendStovePlayerId = value;
      }
    }

    public int FavourableDegree
    {
      get
      {
        return _favourableDegree;
      }
      set
      {
        __isset.favourableDegree = true;
        this._favourableDegree = value;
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
            if (field.Type == TType.String) {
              Id_I = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              Mark = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              NickName_K = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              VipLv = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              LastLoginTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              Kingdom = new com.model.thrift.game.DKingdom();
              Kingdom.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                PlayerList = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  PlayerList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                RequestFriendList = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  RequestFriendList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                GiveDiamondList = new List<string>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  string _elem9;
                  _elem9 = iprot.ReadString();
                  GiveDiamondList.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              {
                GetDiamondList = new List<string>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  string _elem12;
                  _elem12 = iprot.ReadString();
                  GetDiamondList.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Map) {
              {
                JudgeFriendBox = new Dictionary<string, int>();
                TMap _map13 = iprot.ReadMapBegin();
                for( int _i14 = 0; _i14 < _map13.Count; ++_i14)
                {
                  string _key15;
                  int _val16;
                  _key15 = iprot.ReadString();
                  _val16 = iprot.ReadI32();
                  JudgeFriendBox[_key15] = _val16;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Bool) {
              CanBeAssist = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              HeroNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              ExpansionNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              BuildingNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Map) {
              {
                LevelRecord = new Dictionary<int, string>();
                TMap _map17 = iprot.ReadMapBegin();
                for( int _i18 = 0; _i18 < _map17.Count; ++_i18)
                {
                  int _key19;
                  string _val20;
                  _key19 = iprot.ReadI32();
                  _val20 = iprot.ReadString();
                  LevelRecord[_key19] = _val20;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.String) {
              FriendStovePlayerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              FavourableDegree = iprot.ReadI32();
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
      TStruct struc = new TStruct("DFriend");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id_I != null && __isset.id_I) {
        field.Name = "id_I";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id_I);
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      if (NickName_K != null && __isset.nickName_K) {
        field.Name = "nickName_K";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NickName_K);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipLv) {
        field.Name = "vipLv";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipLv);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastLoginTime) {
        field.Name = "lastLoginTime";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastLoginTime);
        oprot.WriteFieldEnd();
      }
      if (Kingdom != null && __isset.kingdom) {
        field.Name = "kingdom";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Kingdom.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerList != null && __isset.playerList) {
        field.Name = "playerList";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, PlayerList.Count));
          foreach (string _iter21 in PlayerList)
          {
            oprot.WriteString(_iter21);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RequestFriendList != null && __isset.requestFriendList) {
        field.Name = "requestFriendList";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, RequestFriendList.Count));
          foreach (string _iter22 in RequestFriendList)
          {
            oprot.WriteString(_iter22);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GiveDiamondList != null && __isset.giveDiamondList) {
        field.Name = "giveDiamondList";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, GiveDiamondList.Count));
          foreach (string _iter23 in GiveDiamondList)
          {
            oprot.WriteString(_iter23);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GetDiamondList != null && __isset.getDiamondList) {
        field.Name = "getDiamondList";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, GetDiamondList.Count));
          foreach (string _iter24 in GetDiamondList)
          {
            oprot.WriteString(_iter24);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (JudgeFriendBox != null && __isset.judgeFriendBox) {
        field.Name = "judgeFriendBox";
        field.Type = TType.Map;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, JudgeFriendBox.Count));
          foreach (string _iter25 in JudgeFriendBox.Keys)
          {
            oprot.WriteString(_iter25);
            oprot.WriteI32(JudgeFriendBox[_iter25]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.canBeAssist) {
        field.Name = "canBeAssist";
        field.Type = TType.Bool;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CanBeAssist);
        oprot.WriteFieldEnd();
      }
      if (__isset.heroNum) {
        field.Name = "heroNum";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(HeroNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.expansionNum) {
        field.Name = "expansionNum";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ExpansionNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.buildingNum) {
        field.Name = "buildingNum";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuildingNum);
        oprot.WriteFieldEnd();
      }
      if (LevelRecord != null && __isset.levelRecord) {
        field.Name = "levelRecord";
        field.Type = TType.Map;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.String, LevelRecord.Count));
          foreach (int _iter26 in LevelRecord.Keys)
          {
            oprot.WriteI32(_iter26);
            oprot.WriteString(LevelRecord[_iter26]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FriendStovePlayerId != null && __isset.friendStovePlayerId) {
        field.Name = "friendStovePlayerId";
        field.Type = TType.String;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FriendStovePlayerId);
        oprot.WriteFieldEnd();
      }
      if (__isset.favourableDegree) {
        field.Name = "favourableDegree";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FavourableDegree);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DFriend(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(",NickName_K: ");
      __sb.Append(NickName_K);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",VipLv: ");
      __sb.Append(VipLv);
      __sb.Append(",LastLoginTime: ");
      __sb.Append(LastLoginTime);
      __sb.Append(",Kingdom: ");
      __sb.Append((Kingdom == null) ? "<null>" : Kingdom.ToString());
      __sb.Append(",PlayerList: ");
      __sb.Append(PlayerList);
      __sb.Append(",RequestFriendList: ");
      __sb.Append(RequestFriendList);
      __sb.Append(",GiveDiamondList: ");
      __sb.Append(GiveDiamondList);
      __sb.Append(",GetDiamondList: ");
      __sb.Append(GetDiamondList);
      __sb.Append(",JudgeFriendBox: ");
      __sb.Append(JudgeFriendBox);
      __sb.Append(",CanBeAssist: ");
      __sb.Append(CanBeAssist);
      __sb.Append(",HeroNum: ");
      __sb.Append(HeroNum);
      __sb.Append(",ExpansionNum: ");
      __sb.Append(ExpansionNum);
      __sb.Append(",BuildingNum: ");
      __sb.Append(BuildingNum);
      __sb.Append(",LevelRecord: ");
      __sb.Append(LevelRecord);
      __sb.Append(",FriendStovePlayerId: ");
      __sb.Append(FriendStovePlayerId);
      __sb.Append(",FavourableDegree: ");
      __sb.Append(FavourableDegree);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
