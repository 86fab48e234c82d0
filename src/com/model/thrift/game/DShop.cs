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
  /// The player's shops: the award id list of each shop tab, refresh counts per tab and the next refresh time.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DShop : TBase
  {
    private List<string> _generalAwardIdList;
    private List<string> _pvpAwardIdList;
    private List<string> _guildAwardIdList;
    private List<string> _guildDiamondAwardIdList;
    private List<string> _activityAwardIdList;
    private List<string> _kingAwardIdList;
    private List<string> _heroSoulAwardIdList;
    private Dictionary<string, int> _perShopButTotalTimes;
    private long _nextRefreshTime;
    private long _mark;
    private int _isRefresh;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool generalAwardIdList;
      public bool pvpAwardIdList;
      public bool guildAwardIdList;
      public bool guildDiamondAwardIdList;
      public bool activityAwardIdList;
      public bool kingAwardIdList;
      public bool heroSoulAwardIdList;
      public bool perShopButTotalTimes;
      public bool nextRefreshTime;
      public bool mark;
      public bool isRefresh;
    }

    public DShop() {
    }

    public List<string> GeneralAwardIdList
    {
      get
      {
        return _generalAwardIdList;
      }
      set
      {
        __isset.generalAwardIdList = true;
        this._generalAwardIdList = value;
      }
    }

    public List<string> PvpAwardIdList
    {
      get
      {
        return _pvpAwardIdList;
      }
      set
      {
        __isset.pvpAwardIdList = true;
        this._pvpAwardIdList = value;
      }
    }

    public List<string> GuildAwardIdList
    {
      get
      {
        return _guildAwardIdList;
      }
      set
      {
        __isset.guildAwardIdList = true;
        this._guildAwardIdList = value;
      }
    }

    public List<string> GuildDiamondAwardIdList
    {
      get
      {
        return _guildDiamondAwardIdList;
      }
      set
      {
        __isset.guildDiamondAwardIdList = true;
        this._guildDiamondAwardIdList = value;
      }
    }

    public List<string> ActivityAwardIdList
    {
      get
      {
        return _activityAwardIdList;
      }
      set
      {
        __isset.activityAwardIdList = true;
        this._activityAwardIdList = value;
      }
    }

    public List<string> KingAwardIdList
    {
      get
      {
        return _kingAwardIdList;
      }
      set
      {
        __isset.kingAwardIdList = true;
        this._kingAwardIdList = value;
      }
    }

    public List<string> HeroSoulAwardIdList
    {
      get
      {
        return _heroSoulAwardIdList;
      }
      set
      {
        __isset.heroSoulAwardIdList = true;
        this._heroSoulAwardIdList = value;
      }
    }

    public Dictionary<string, int> PerShopButTotalTimes
    {
      get
      {
        return _perShopButTotalTimes;
      }
      set
      {
        __isset.perShopButTotalTimes = true;
        this._perShopButTotalTimes = value;
      }
    }

    public long NextRefreshTime
    {
      get
      {
        return _nextRefreshTime;
      }
      set
      {
        __isset.nextRefreshTime = true;
        this._nextRefreshTime = value;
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

    public int IsRefresh
    {
      get
      {
        return _isRefresh;
      }
      set
      {
        __isset.isRefresh = true;
        this._isRefresh = value;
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
            if (field.Type == TType.List) {
              {
                GeneralAwardIdList = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  GeneralAwardIdList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                PvpAwardIdList = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  PvpAwardIdList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                GuildAwardIdList = new List<string>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  string _elem9;
                  _elem9 = iprot.ReadString();
                  GuildAwardIdList.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                GuildDiamondAwardIdList = new List<string>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  string _elem12;
                  _elem12 = iprot.ReadString();
                  GuildDiamondAwardIdList.Add(_elem12);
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
                ActivityAwardIdList = new List<string>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  string _elem15;
                  _elem15 = iprot.ReadString();
                  ActivityAwardIdList.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                KingAwardIdList = new List<string>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  string _elem18;
                  _elem18 = iprot.ReadString();
                  KingAwardIdList.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                HeroSoulAwardIdList = new List<string>();
                TList _list19 = iprot.ReadListBegin();
                for( int _i20 = 0; _i20 < _list19.Count; ++_i20)
                {
                  string _elem21;
                  _elem21 = iprot.ReadString();
                  HeroSoulAwardIdList.Add(_elem21);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Map) {
              {
                PerShopButTotalTimes = new Dictionary<string, int>();
                TMap _map22 = iprot.ReadMapBegin();
                for( int _i23 = 0; _i23 < _map22.Count; ++_i23)
                {
                  string _key24;
                  int _val25;
                  _key24 = iprot.ReadString();
                  _val25 = iprot.ReadI32();
                  PerShopButTotalTimes[_key24] = _val25;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I64) {
              NextRefreshTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I64) {
              Mark = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              IsRefresh = iprot.ReadI32();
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
      TStruct struc = new TStruct("DShop");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (GeneralAwardIdList != null && __isset.generalAwardIdList) {
        field.Name = "generalAwardIdList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, GeneralAwardIdList.Count));
          foreach (string _iter26 in GeneralAwardIdList)
          {
            oprot.WriteString(_iter26);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PvpAwardIdList != null && __isset.pvpAwardIdList) {
        field.Name = "pvpAwardIdList";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, PvpAwardIdList.Count));
          foreach (string _iter27 in PvpAwardIdList)
          {
            oprot.WriteString(_iter27);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GuildAwardIdList != null && __isset.guildAwardIdList) {
        field.Name = "guildAwardIdList";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, GuildAwardIdList.Count));
          foreach (string _iter28 in GuildAwardIdList)
          {
            oprot.WriteString(_iter28);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GuildDiamondAwardIdList != null && __isset.guildDiamondAwardIdList) {
        field.Name = "guildDiamondAwardIdList";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, GuildDiamondAwardIdList.Count));
          foreach (string _iter29 in GuildDiamondAwardIdList)
          {
            oprot.WriteString(_iter29);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActivityAwardIdList != null && __isset.activityAwardIdList) {
        field.Name = "activityAwardIdList";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, ActivityAwardIdList.Count));
          foreach (string _iter30 in ActivityAwardIdList)
          {
            oprot.WriteString(_iter30);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (KingAwardIdList != null && __isset.kingAwardIdList) {
        field.Name = "kingAwardIdList";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, KingAwardIdList.Count));
          foreach (string _iter31 in KingAwardIdList)
          {
            oprot.WriteString(_iter31);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (HeroSoulAwardIdList != null && __isset.heroSoulAwardIdList) {
        field.Name = "heroSoulAwardIdList";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, HeroSoulAwardIdList.Count));
          foreach (string _iter32 in HeroSoulAwardIdList)
          {
            oprot.WriteString(_iter32);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PerShopButTotalTimes != null && __isset.perShopButTotalTimes) {
        field.Name = "perShopButTotalTimes";
        field.Type = TType.Map;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, PerShopButTotalTimes.Count));
          foreach (string _iter33 in PerShopButTotalTimes.Keys)
          {
            oprot.WriteString(_iter33);
            oprot.WriteI32(PerShopButTotalTimes[_iter33]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.nextRefreshTime) {
        field.Name = "nextRefreshTime";
        field.Type = TType.I64;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(NextRefreshTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      if (__isset.isRefresh) {
        field.Name = "isRefresh";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(IsRefresh);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DShop(");
      __sb.Append("GeneralAwardIdList: ");
      __sb.Append(GeneralAwardIdList);
      __sb.Append(",PvpAwardIdList: ");
      __sb.Append(PvpAwardIdList);
      __sb.Append(",GuildAwardIdList: ");
      __sb.Append(GuildAwardIdList);
      __sb.Append(",GuildDiamondAwardIdList: ");
      __sb.Append(GuildDiamondAwardIdList);
      __sb.Append(",ActivityAwardIdList: ");
      __sb.Append(ActivityAwardIdList);
      __sb.Append(",KingAwardIdList: ");
      __sb.Append(KingAwardIdList);
      __sb.Append(",HeroSoulAwardIdList: ");
      __sb.Append(HeroSoulAwardIdList);
      __sb.Append(",PerShopButTotalTimes: ");
      __sb.Append(PerShopButTotalTimes);
      __sb.Append(",NextRefreshTime: ");
      __sb.Append(NextRefreshTime);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(",IsRefresh: ");
      __sb.Append(IsRefresh);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
