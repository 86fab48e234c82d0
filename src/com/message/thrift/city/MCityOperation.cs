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
  /// Operation codes of MCityOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MCityOperationConstants {
    public static int GET_INFO = 1;
    public static int UPDATE = 2;
    public static int OPEN_SLOT = 3;
  }
  /// <summary>
  /// Reads or refreshes a city: the whole home of a player (own or a friend's) by player id, the periodic
  /// update of city, dungeons, shop and kingdom, or the purchase of a new building slot.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MCityOperation : TBase
  {
    private int _opType;
    private string _id;
    private string _playerId;
    private List<int> _layer;
    private List<long> _mark;
    private com.model.thrift.game.DCity _resCity;
    private com.model.thrift.game.DPlayerProfile _playerProfile;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private com.model.thrift.@global.DGlobalProfile _globalProfile;
    private List<com.model.thrift.game.DBuilding> _resBuildingList;
    private List<com.model.thrift.game.DDungeon> _resDungeonList;
    private List<com.model.thrift.game.DHero> _resHeroList;
    private com.model.thrift.game.DKingdom _resKingdom;
    private com.model.thrift.game.DKingdomSeason _kingdomSeason;
    private com.model.thrift.game.DFoodCity _foodCity;
    private com.model.thrift.game.DShop _resShop;
    private List<int> _haveBoxDungeonLayer;
    private com.fennodex.framework.message.common.AwardWrapper _award;
    private Dictionary<int, List<string>> _minuteDungeonAwardIdList;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool id;
      public bool playerId;
      public bool layer;
      public bool mark;
      public bool resCity;
      public bool playerProfile;
      public bool resPlayerProfile;
      public bool globalProfile;
      public bool resBuildingList;
      public bool resDungeonList;
      public bool resHeroList;
      public bool resKingdom;
      public bool kingdomSeason;
      public bool foodCity;
      public bool resShop;
      public bool haveBoxDungeonLayer;
      public bool award;
      public bool minuteDungeonAwardIdList;
      public bool extension;
    }

    public MCityOperation() {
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

    public string Id
    {
      get
      {
        return _id;
      }
      set
      {
        __isset.id = true;
        this._id = value;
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

    public List<int> Layer
    {
      get
      {
        return _layer;
      }
      set
      {
        __isset.layer = true;
        this._layer = value;
      }
    }

    public List<long> Mark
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

    public com.model.thrift.game.DPlayerProfile PlayerProfile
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

    public com.model.thrift.@global.DGlobalProfile GlobalProfile
    {
      get
      {
        return _globalProfile;
      }
      set
      {
        __isset.globalProfile = true;
        this._globalProfile = value;
      }
    }

    public List<com.model.thrift.game.DBuilding> ResBuildingList
    {
      get
      {
        return _resBuildingList;
      }
      set
      {
        __isset.resBuildingList = true;
        this._resBuildingList = value;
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

    public com.model.thrift.game.DKingdomSeason KingdomSeason
    {
      get
      {
        return _kingdomSeason;
      }
      set
      {
        __isset.kingdomSeason = true;
        this._kingdomSeason = value;
      }
    }

    public com.model.thrift.game.DFoodCity FoodCity
    {
      get
      {
        return _foodCity;
      }
      set
      {
        __isset.foodCity = true;
        this._foodCity = value;
      }
    }

    public com.model.thrift.game.DShop ResShop
    {
      get
      {
        return _resShop;
      }
      set
      {
        __isset.resShop = true;
        this._resShop = value;
      }
    }

    public List<int> HaveBoxDungeonLayer
    {
      get
      {
        return _haveBoxDungeonLayer;
      }
      set
      {
        __isset.haveBoxDungeonLayer = true;
        this._haveBoxDungeonLayer = value;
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

    public Dictionary<int, List<string>> MinuteDungeonAwardIdList
    {
      get
      {
        return _minuteDungeonAwardIdList;
      }
      set
      {
        __isset.minuteDungeonAwardIdList = true;
        this._minuteDungeonAwardIdList = value;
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
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              PlayerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                Layer = new List<int>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  Layer.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                Mark = new List<long>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  long _elem6;
                  _elem6 = iprot.ReadI64();
                  Mark.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              ResCity = new com.model.thrift.game.DCity();
              ResCity.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              PlayerProfile = new com.model.thrift.game.DPlayerProfile();
              PlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              ResPlayerProfile = new com.model.thrift.game.DPlayerProfile();
              ResPlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              GlobalProfile = new com.model.thrift.@global.DGlobalProfile();
              GlobalProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                ResBuildingList = new List<com.model.thrift.game.DBuilding>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  com.model.thrift.game.DBuilding _elem9;
                  _elem9 = new com.model.thrift.game.DBuilding();
                  _elem9.Read(iprot);
                  ResBuildingList.Add(_elem9);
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
                ResDungeonList = new List<com.model.thrift.game.DDungeon>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  com.model.thrift.game.DDungeon _elem12;
                  _elem12 = new com.model.thrift.game.DDungeon();
                  _elem12.Read(iprot);
                  ResDungeonList.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              {
                ResHeroList = new List<com.model.thrift.game.DHero>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  com.model.thrift.game.DHero _elem15;
                  _elem15 = new com.model.thrift.game.DHero();
                  _elem15.Read(iprot);
                  ResHeroList.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              ResKingdom = new com.model.thrift.game.DKingdom();
              ResKingdom.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              KingdomSeason = new com.model.thrift.game.DKingdomSeason();
              KingdomSeason.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Struct) {
              FoodCity = new com.model.thrift.game.DFoodCity();
              FoodCity.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Struct) {
              ResShop = new com.model.thrift.game.DShop();
              ResShop.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.List) {
              {
                HaveBoxDungeonLayer = new List<int>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  int _elem18;
                  _elem18 = iprot.ReadI32();
                  HaveBoxDungeonLayer.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Struct) {
              Award = new com.fennodex.framework.message.common.AwardWrapper();
              Award.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Map) {
              {
                MinuteDungeonAwardIdList = new Dictionary<int, List<string>>();
                TMap _map19 = iprot.ReadMapBegin();
                for( int _i20 = 0; _i20 < _map19.Count; ++_i20)
                {
                  int _key21;
                  List<string> _val22;
                  _key21 = iprot.ReadI32();
                  {
                    _val22 = new List<string>();
                    TList _list23 = iprot.ReadListBegin();
                    for( int _i24 = 0; _i24 < _list23.Count; ++_i24)
                    {
                      string _elem25;
                      _elem25 = iprot.ReadString();
                      _val22.Add(_elem25);
                    }
                    iprot.ReadListEnd();
                  }
                  MinuteDungeonAwardIdList[_key21] = _val22;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map26 = iprot.ReadMapBegin();
                for( int _i27 = 0; _i27 < _map26.Count; ++_i27)
                {
                  string _key28;
                  byte[] _val29;
                  _key28 = iprot.ReadString();
                  _val29 = iprot.ReadBinary();
                  Extension[_key28] = _val29;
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
      TStruct struc = new TStruct("MCityOperation");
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
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (PlayerId != null && __isset.playerId) {
        field.Name = "playerId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PlayerId);
        oprot.WriteFieldEnd();
      }
      if (Layer != null && __isset.layer) {
        field.Name = "layer";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, Layer.Count));
          foreach (int _iter30 in Layer)
          {
            oprot.WriteI32(_iter30);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Mark != null && __isset.mark) {
        field.Name = "mark";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I64, Mark.Count));
          foreach (long _iter31 in Mark)
          {
            oprot.WriteI64(_iter31);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResCity != null && __isset.resCity) {
        field.Name = "resCity";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        ResCity.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerProfile != null && __isset.playerProfile) {
        field.Name = "playerProfile";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        PlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPlayerProfile != null && __isset.resPlayerProfile) {
        field.Name = "resPlayerProfile";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        ResPlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GlobalProfile != null && __isset.globalProfile) {
        field.Name = "globalProfile";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        GlobalProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResBuildingList != null && __isset.resBuildingList) {
        field.Name = "resBuildingList";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResBuildingList.Count));
          foreach (com.model.thrift.game.DBuilding _iter32 in ResBuildingList)
          {
            _iter32.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResDungeonList != null && __isset.resDungeonList) {
        field.Name = "resDungeonList";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResDungeonList.Count));
          foreach (com.model.thrift.game.DDungeon _iter33 in ResDungeonList)
          {
            _iter33.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResHeroList != null && __isset.resHeroList) {
        field.Name = "resHeroList";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResHeroList.Count));
          foreach (com.model.thrift.game.DHero _iter34 in ResHeroList)
          {
            _iter34.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResKingdom != null && __isset.resKingdom) {
        field.Name = "resKingdom";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        ResKingdom.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (KingdomSeason != null && __isset.kingdomSeason) {
        field.Name = "kingdomSeason";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        KingdomSeason.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (FoodCity != null && __isset.foodCity) {
        field.Name = "foodCity";
        field.Type = TType.Struct;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        FoodCity.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResShop != null && __isset.resShop) {
        field.Name = "resShop";
        field.Type = TType.Struct;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        ResShop.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (HaveBoxDungeonLayer != null && __isset.haveBoxDungeonLayer) {
        field.Name = "haveBoxDungeonLayer";
        field.Type = TType.List;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, HaveBoxDungeonLayer.Count));
          foreach (int _iter35 in HaveBoxDungeonLayer)
          {
            oprot.WriteI32(_iter35);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (MinuteDungeonAwardIdList != null && __isset.minuteDungeonAwardIdList) {
        field.Name = "minuteDungeonAwardIdList";
        field.Type = TType.Map;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.List, MinuteDungeonAwardIdList.Count));
          foreach (int _iter36 in MinuteDungeonAwardIdList.Keys)
          {
            oprot.WriteI32(_iter36);
            {
              oprot.WriteListBegin(new TList(TType.String, MinuteDungeonAwardIdList[_iter36].Count));
              foreach (string _iter37 in MinuteDungeonAwardIdList[_iter36])
              {
                oprot.WriteString(_iter37);
              }
              oprot.WriteListEnd();
            }
          }
          oprot.WriteMapEnd();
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
          foreach (string _iter38 in Extension.Keys)
          {
            oprot.WriteString(_iter38);
            oprot.WriteBinary(Extension[_iter38]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MCityOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",Id: ");
      __sb.Append(Id);
      __sb.Append(",PlayerId: ");
      __sb.Append(PlayerId);
      __sb.Append(",Layer: ");
      __sb.Append(Layer);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(",ResCity: ");
      __sb.Append((ResCity == null) ? "<null>" : ResCity.ToString());
      __sb.Append(",PlayerProfile: ");
      __sb.Append((PlayerProfile == null) ? "<null>" : PlayerProfile.ToString());
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append((ResPlayerProfile == null) ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",GlobalProfile: ");
      __sb.Append((GlobalProfile == null) ? "<null>" : GlobalProfile.ToString());
      __sb.Append(",ResBuildingList: ");
      __sb.Append(ResBuildingList);
      __sb.Append(",ResDungeonList: ");
      __sb.Append(ResDungeonList);
      __sb.Append(",ResHeroList: ");
      __sb.Append(ResHeroList);
      __sb.Append(",ResKingdom: ");
      __sb.Append((ResKingdom == null) ? "<null>" : ResKingdom.ToString());
      __sb.Append(",KingdomSeason: ");
      __sb.Append((KingdomSeason == null) ? "<null>" : KingdomSeason.ToString());
      __sb.Append(",FoodCity: ");
      __sb.Append((FoodCity == null) ? "<null>" : FoodCity.ToString());
      __sb.Append(",ResShop: ");
      __sb.Append((ResShop == null) ? "<null>" : ResShop.ToString());
      __sb.Append(",HaveBoxDungeonLayer: ");
      __sb.Append(HaveBoxDungeonLayer);
      __sb.Append(",Award: ");
      __sb.Append((Award == null) ? "<null>" : Award.ToString());
      __sb.Append(",MinuteDungeonAwardIdList: ");
      __sb.Append(MinuteDungeonAwardIdList);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
