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
  /// Operation codes of MDungeonOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MDungeonOperationConstants {
    public static int GET_DUMGEON_INFO = 1;
    public static int OPEN_NEW_DUMGEON = 2;
    public static int CHANGE_TO_NORMAL = 3;
    public static int FILL_DUNGEON = 4;
    public static int LEAVE_DUNGEON_TEAM = 5;
    public static int START_FIGHT = 6;
    public static int FIGHT_TO_NORMAL = 7;
    public static int SHUN_SHA = 8;
    public static int DROP_BOX = 9;
    public static int COLLECT_REWARD = 10;
    public static int FCOLLECT_REWARD = 11;
  }
  /// <summary>
  /// Dungeon operations under the home city: opening and refreshing dungeons, placing heroes in a
  /// dungeon team or taking them out, starting and finishing a fight, the instant kill, and dropping
  /// and collecting reward boxes (also in a friend's city).
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MDungeonOperation : TBase
  {
    private int _opType;
    private string _cityId;
    private string _dungeonId;
    private List<string> _dungeonIdList;
    private int _monsterIdx;
    private int _boxPoint;
    private int _pos;
    private int _timeType;
    private bool _useDiamond;
    private bool _friend;
    private string _friendId;
    private string _heroId;
    private List<string> _heroIdList;
    private com.model.thrift.game.DCity _resCity;
    private com.model.thrift.game.DDungeon _resDungeon;
    private List<com.model.thrift.game.DDungeon> _resDungeonList;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private com.model.thrift.game.DHero _resHero;
    private List<com.model.thrift.game.DHero> _resHeroList;
    private com.model.thrift.game.DFriend _resFriend;
    private com.fennodex.framework.message.common.AwardWrapper _award;
    private List<List<string>> _awardList;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool cityId;
      public bool dungeonId;
      public bool dungeonIdList;
      public bool monsterIdx;
      public bool boxPoint;
      public bool pos;
      public bool timeType;
      public bool useDiamond;
      public bool friend;
      public bool friendId;
      public bool heroId;
      public bool heroIdList;
      public bool resCity;
      public bool resDungeon;
      public bool resDungeonList;
      public bool resPlayerProfile;
      public bool resHero;
      public bool resHeroList;
      public bool resFriend;
      public bool award;
      public bool awardList;
      public bool extension;
    }

    public MDungeonOperation() {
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

    public List<string> DungeonIdList
    {
      get
      {
        return _dungeonIdList;
      }
      set
      {
        __isset.dungeonIdList = true;
        this._dungeonIdList = value;
      }
    }

    public int MonsterIdx
    {
      get
      {
        return _monsterIdx;
      }
      set
      {
        __isset.monsterIdx = true;
        this._monsterIdx = value;
      }
    }

    public int BoxPoint
    {
      get
      {
        return _boxPoint;
      }
      set
      {
        __isset.boxPoint = true;
        this._boxPoint = value;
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

    public int TimeType
    {
      get
      {
        return _timeType;
      }
      set
      {
        __isset.timeType = true;
        this._timeType = value;
      }
    }

    public bool UseDiamond
    {
      get
      {
        return _useDiamond;
      }
      set
      {
        __isset.useDiamond = true;
        this._useDiamond = value;
      }
    }

    public bool Friend
    {
      get
      {
        return _friend;
      }
      set
      {
        __isset.friend = true;
        this._friend = value;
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

    public string HeroId
    {
      get
      {
        return _heroId;
      }
      set
      {
        __isset.heroId = true;
        this._heroId = value;
      }
    }

    public List<string> HeroIdList
    {
      get
      {
        return _heroIdList;
      }
      set
      {
        __isset.heroIdList = true;
        this._heroIdList = value;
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

    public List<com.model.thrift.game.DDungeon> ResDungeonList
    {
      get
      {
        return _resDungeonList;
      }
      set
      {
        __isset.resDungeonList = true;
        this._resDungeonList = value;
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

    public com.model.thrift.game.DFriend ResFriend
    {
      get
      {
        return _resFriend;
      }
      set
      {
        __isset.resFriend = true;
        this._resFriend = value;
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

    public List<List<string>> AwardList
    {
      get
      {
        return _awardList;
      }
      set
      {
        __isset.awardList = true;
        this._awardList = value;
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
            if (field.Type == TType.List) {
              {
                DungeonIdList = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  DungeonIdList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              MonsterIdx = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              BoxPoint = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Pos = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              TimeType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Bool) {
              UseDiamond = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Bool) {
              Friend = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              FriendId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              HeroId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              {
                HeroIdList = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  HeroIdList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              ResCity = new com.model.thrift.game.DCity();
              ResCity.Read(iprot);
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
          case 16:
            if (field.Type == TType.List) {
              {
                ResDungeonList = new List<com.model.thrift.game.DDungeon>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  com.model.thrift.game.DDungeon _elem9;
                  _elem9 = new com.model.thrift.game.DDungeon();
                  _elem9.Read(iprot);
                  ResDungeonList.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Struct) {
              ResPlayerProfile = new com.model.thrift.game.DPlayerProfile();
              ResPlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Struct) {
              ResHero = new com.model.thrift.game.DHero();
              ResHero.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.List) {
              {
                ResHeroList = new List<com.model.thrift.game.DHero>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  com.model.thrift.game.DHero _elem12;
                  _elem12 = new com.model.thrift.game.DHero();
                  _elem12.Read(iprot);
                  ResHeroList.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Struct) {
              ResFriend = new com.model.thrift.game.DFriend();
              ResFriend.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Struct) {
              Award = new com.fennodex.framework.message.common.AwardWrapper();
              Award.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.List) {
              {
                AwardList = new List<List<string>>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  List<string> _elem15;
                  {
                    _elem15 = new List<string>();
                    TList _list25 = iprot.ReadListBegin();
                    for( int _i26 = 0; _i26 < _list25.Count; ++_i26)
                    {
                      string _elem27;
                      _elem27 = iprot.ReadString();
                      _elem15.Add(_elem27);
                    }
                    iprot.ReadListEnd();
                  }
                  AwardList.Add(_elem15);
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
                TMap _map16 = iprot.ReadMapBegin();
                for( int _i17 = 0; _i17 < _map16.Count; ++_i17)
                {
                  string _key18;
                  byte[] _val19;
                  _key18 = iprot.ReadString();
                  _val19 = iprot.ReadBinary();
                  Extension[_key18] = _val19;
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
      TStruct struc = new TStruct("MDungeonOperation");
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
      if (DungeonIdList != null && __isset.dungeonIdList) {
        field.Name = "dungeonIdList";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, DungeonIdList.Count));
          foreach (string _iter20 in DungeonIdList)
          {
            oprot.WriteString(_iter20);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.monsterIdx) {
        field.Name = "monsterIdx";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MonsterIdx);
        oprot.WriteFieldEnd();
      }
      if (__isset.boxPoint) {
        field.Name = "boxPoint";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BoxPoint);
        oprot.WriteFieldEnd();
      }
      if (__isset.pos) {
        field.Name = "pos";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Pos);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeType) {
        field.Name = "timeType";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeType);
        oprot.WriteFieldEnd();
      }
      if (__isset.useDiamond) {
        field.Name = "useDiamond";
        field.Type = TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(UseDiamond);
        oprot.WriteFieldEnd();
      }
      if (__isset.friend) {
        field.Name = "friend";
        field.Type = TType.Bool;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Friend);
        oprot.WriteFieldEnd();
      }
      if (FriendId != null && __isset.friendId) {
        field.Name = "friendId";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FriendId);
        oprot.WriteFieldEnd();
      }
      if (HeroId != null && __isset.heroId) {
        field.Name = "heroId";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(HeroId);
        oprot.WriteFieldEnd();
      }
      if (HeroIdList != null && __isset.heroIdList) {
        field.Name = "heroIdList";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, HeroIdList.Count));
          foreach (string _iter21 in HeroIdList)
          {
            oprot.WriteString(_iter21);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResCity != null && __isset.resCity) {
        field.Name = "resCity";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        ResCity.Write(oprot);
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
      if (ResDungeonList != null && __isset.resDungeonList) {
        field.Name = "resDungeonList";
        field.Type = TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResDungeonList.Count));
          foreach (com.model.thrift.game.DDungeon _iter22 in ResDungeonList)
          {
            _iter22.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResPlayerProfile != null && __isset.resPlayerProfile) {
        field.Name = "resPlayerProfile";
        field.Type = TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        ResPlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResHero != null && __isset.resHero) {
        field.Name = "resHero";
        field.Type = TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        ResHero.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResHeroList != null && __isset.resHeroList) {
        field.Name = "resHeroList";
        field.Type = TType.List;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResHeroList.Count));
          foreach (com.model.thrift.game.DHero _iter23 in ResHeroList)
          {
            _iter23.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResFriend != null && __isset.resFriend) {
        field.Name = "resFriend";
        field.Type = TType.Struct;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        ResFriend.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (AwardList != null && __isset.awardList) {
        field.Name = "awardList";
        field.Type = TType.List;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.List, AwardList.Count));
          foreach (List<string> _iter24 in AwardList)
          {
            {
              oprot.WriteListBegin(new TList(TType.String, _iter24.Count));
              foreach (string _iter28 in _iter24)
              {
                oprot.WriteString(_iter28);
              }
              oprot.WriteListEnd();
            }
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
          foreach (string _iter25 in Extension.Keys)
          {
            oprot.WriteString(_iter25);
            oprot.WriteBinary(Extension[_iter25]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MDungeonOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",CityId: ");
      __sb.Append(CityId);
      __sb.Append(",DungeonId: ");
      __sb.Append(DungeonId);
      __sb.Append(",DungeonIdList: ");
      __sb.Append(DungeonIdList);
      __sb.Append(",MonsterIdx: ");
      __sb.Append(MonsterIdx);
      __sb.Append(",BoxPoint: ");
      __sb.Append(BoxPoint);
      __sb.Append(",Pos: ");
      __sb.Append(Pos);
      __sb.Append(",TimeType: ");
      __sb.Append(TimeType);
      __sb.Append(",UseDiamond: ");
      __sb.Append(UseDiamond);
      __sb.Append(",Friend: ");
      __sb.Append(Friend);
      __sb.Append(",FriendId: ");
      __sb.Append(FriendId);
      __sb.Append(",HeroId: ");
      __sb.Append(HeroId);
      __sb.Append(",HeroIdList: ");
      __sb.Append(HeroIdList);
      __sb.Append(",ResCity: ");
      __sb.Append((ResCity == null) ? "<null>" : ResCity.ToString());
      __sb.Append(",ResDungeon: ");
      __sb.Append((ResDungeon == null) ? "<null>" : ResDungeon.ToString());
      __sb.Append(",ResDungeonList: ");
      __sb.Append(ResDungeonList);
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append((ResPlayerProfile == null) ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",ResHero: ");
      __sb.Append((ResHero == null) ? "<null>" : ResHero.ToString());
      __sb.Append(",ResHeroList: ");
      __sb.Append(ResHeroList);
      __sb.Append(",ResFriend: ");
      __sb.Append((ResFriend == null) ? "<null>" : ResFriend.ToString());
      __sb.Append(",Award: ");
      __sb.Append((Award == null) ? "<null>" : Award.ToString());
      __sb.Append(",AwardList: ");
      __sb.Append(AwardList);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
