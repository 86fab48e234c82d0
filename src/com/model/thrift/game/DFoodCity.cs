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
  /// The player's food city: building state, stoves, tables, recipe book and wild adventure progress.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DFoodCity : TBase
  {
    private string _buildingId;
    private int _buildingState;
    private long _buildingUpgradeTime;
    private List<string> _foodStoveList;
    private List<string> _foodTableList;
    private Dictionary<string, int> _foodBookMap;
    private List<string> _friendList;
    private string _wildLevel;
    private int _wildType;
    private string _wildMonsterId;
    private double _wildMonsterHpPercent;
    private List<string> _wildTeam;
    private List<string> _wildAwardList;
    private long _mark;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool buildingId;
      public bool buildingState;
      public bool buildingUpgradeTime;
      public bool foodStoveList;
      public bool foodTableList;
      public bool foodBookMap;
      public bool friendList;
      public bool wildLevel;
      public bool wildType;
      public bool wildMonsterId;
      public bool wildMonsterHpPercent;
      public bool wildTeam;
      public bool wildAwardList;
      public bool mark;
    }

    public DFoodCity() {
    }

    public string BuildingId
    {
      get
      {
        return _buildingId;
      }
      set
      {
        __isset.buildingId = true;
        this._buildingId = value;
      }
    }

    public int BuildingState
    {
      get
      {
        return _buildingState;
      }
      set
      {
        __isset.buildingState = true;
        this._buildingState = value;
      }
    }

    public long BuildingUpgradeTime
    {
      get
      {
        return _buildingUpgradeTime;
      }
      set
      {
        __isset.buildingUpgradeTime = true;
        this._buildingUpgradeTime = value;
      }
    }

    public List<string> FoodStoveList
    {
      get
      {
        return _foodStoveList;
      }
      set
      {
        __isset.foodStoveList = true;
        this._foodStoveList = value;
      }
    }

    public List<string> FoodTableList
    {
      get
      {
        return _foodTableList;
      }
      set
      {
        __isset.foodTableList = true;
        this._foodTableList = value;
      }
    }

    public Dictionary<string, int> FoodBookMap
    {
      get
      {
        return _foodBookMap;
      }
      set
      {
        __isset.foodBookMap = true;
        this._foodBookMap = value;
      }
    }

    public List<string> FriendList
    {
      get
      {
        return _friendList;
      }
      set
      {
        __isset.friendList = true;
        this._friendList = value;
      }
    }

    public string WildLevel
    {
      get
      {
        return _wildLevel;
      }
      set
      {
        __isset.wildLevel = true;
        this._wildLevel = value;
      }
    }

    public int WildType
    {
      get
      {
        return _wildType;
      }
      set
      {
        __isset.wildType = true;
        this._wildType = value;
      }
    }

    public string WildMonsterId
    {
      get
      {
        return _wildMonsterId;
      }
      set
      {
        __isset.wildMonsterId = true;
        this._wildMonsterId = value;
      }
    }

    public double WildMonsterHpPercent
    {
      get
      {
        return _wildMonsterHpPercent;
      }
      set
      {
        __isset.wildMonsterHpPercent = true;
        this._wildMonsterHpPercent = value;
      }
    }

    public List<string> WildTeam
    {
      get
      {
        return _wildTeam;
      }
      set
      {
        __isset.wildTeam = true;
        this._wildTeam = value;
      }
    }

    public List<string> WildAwardList
    {
      get
      {
        return _wildAwardList;
      }
      set
      {
        __isset.wildAwardList = true;
        this._wildAwardList = value;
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
              BuildingId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              BuildingState = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              BuildingUpgradeTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                FoodStoveList = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  FoodStoveList.Add(_elem3);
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
                FoodTableList = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  FoodTableList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Map) {
              {
                FoodBookMap = new Dictionary<string, int>();
                TMap _map7 = iprot.ReadMapBegin();
                for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
                {
                  string _key9;
                  int _val10;
                  _key9 = iprot.ReadString();
                  _val10 = iprot.ReadI32();
                  FoodBookMap[_key9] = _val10;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                FriendList = new List<string>();
                TList _list11 = iprot.ReadListBegin();
                for( int _i12 = 0; _i12 < _list11.Count; ++_i12)
                {
                  string _elem13;
                  _elem13 = iprot.ReadString();
                  FriendList.Add(_elem13);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              WildLevel = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              WildType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              WildMonsterId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Double) {
              WildMonsterHpPercent = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              {
                WildTeam = new List<string>();
                TList _list14 = iprot.ReadListBegin();
                for( int _i15 = 0; _i15 < _list14.Count; ++_i15)
                {
                  string _elem16;
                  _elem16 = iprot.ReadString();
                  WildTeam.Add(_elem16);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              {
                WildAwardList = new List<string>();
                TList _list17 = iprot.ReadListBegin();
                for( int _i18 = 0; _i18 < _list17.Count; ++_i18)
                {
                  string _elem19;
                  _elem19 = iprot.ReadString();
                  WildAwardList.Add(_elem19);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I64) {
              Mark = iprot.ReadI64();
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
      TStruct struc = new TStruct("DFoodCity");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (BuildingId != null && __isset.buildingId) {
        field.Name = "buildingId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuildingId);
        oprot.WriteFieldEnd();
      }
      if (__isset.buildingState) {
        field.Name = "buildingState";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuildingState);
        oprot.WriteFieldEnd();
      }
      if (__isset.buildingUpgradeTime) {
        field.Name = "buildingUpgradeTime";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(BuildingUpgradeTime);
        oprot.WriteFieldEnd();
      }
      if (FoodStoveList != null && __isset.foodStoveList) {
        field.Name = "foodStoveList";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, FoodStoveList.Count));
          foreach (string _iter20 in FoodStoveList)
          {
            oprot.WriteString(_iter20);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FoodTableList != null && __isset.foodTableList) {
        field.Name = "foodTableList";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, FoodTableList.Count));
          foreach (string _iter21 in FoodTableList)
          {
            oprot.WriteString(_iter21);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FoodBookMap != null && __isset.foodBookMap) {
        field.Name = "foodBookMap";
        field.Type = TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.I32, FoodBookMap.Count));
          foreach (string _iter22 in FoodBookMap.Keys)
          {
            oprot.WriteString(_iter22);
            oprot.WriteI32(FoodBookMap[_iter22]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (FriendList != null && __isset.friendList) {
        field.Name = "friendList";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, FriendList.Count));
          foreach (string _iter23 in FriendList)
          {
            oprot.WriteString(_iter23);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (WildLevel != null && __isset.wildLevel) {
        field.Name = "wildLevel";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WildLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.wildType) {
        field.Name = "wildType";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WildType);
        oprot.WriteFieldEnd();
      }
      if (WildMonsterId != null && __isset.wildMonsterId) {
        field.Name = "wildMonsterId";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WildMonsterId);
        oprot.WriteFieldEnd();
      }
      if (__isset.wildMonsterHpPercent) {
        field.Name = "wildMonsterHpPercent";
        field.Type = TType.Double;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(WildMonsterHpPercent);
        oprot.WriteFieldEnd();
      }
      if (WildTeam != null && __isset.wildTeam) {
        field.Name = "wildTeam";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, WildTeam.Count));
          foreach (string _iter24 in WildTeam)
          {
            oprot.WriteString(_iter24);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (WildAwardList != null && __isset.wildAwardList) {
        field.Name = "wildAwardList";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, WildAwardList.Count));
          foreach (string _iter25 in WildAwardList)
          {
            oprot.WriteString(_iter25);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DFoodCity(");
      __sb.Append("BuildingId: ");
      __sb.Append(BuildingId);
      __sb.Append(",BuildingState: ");
      __sb.Append(BuildingState);
      __sb.Append(",BuildingUpgradeTime: ");
      __sb.Append(BuildingUpgradeTime);
      __sb.Append(",FoodStoveList: ");
      __sb.Append(FoodStoveList);
      __sb.Append(",FoodTableList: ");
      __sb.Append(FoodTableList);
      __sb.Append(",FoodBookMap: ");
      __sb.Append(FoodBookMap);
      __sb.Append(",FriendList: ");
      __sb.Append(FriendList);
      __sb.Append(",WildLevel: ");
      __sb.Append(WildLevel);
      __sb.Append(",WildType: ");
      __sb.Append(WildType);
      __sb.Append(",WildMonsterId: ");
      __sb.Append(WildMonsterId);
      __sb.Append(",WildMonsterHpPercent: ");
      __sb.Append(WildMonsterHpPercent);
      __sb.Append(",WildTeam: ");
      __sb.Append(WildTeam);
      __sb.Append(",WildAwardList: ");
      __sb.Append(WildAwardList);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
