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
  /// One dining table in the food city: state, served food, dining hero, timings and awards.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DFoodTable : TBase
  {
    private string _id_I;
    private int _state;
    private string _foodItemId;
    private string _heroId;
    private long _waitHeroTime;
    private long _diningEndTime;
    private List<string> _diningAwardList;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool state;
      public bool foodItemId;
      public bool heroId;
      public bool waitHeroTime;
      public bool diningEndTime;
      public bool diningAwardList;
    }

    public DFoodTable() {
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

    public int State
    {
      get
      {
        return _state;
      }
      set
      {
        __isset.state = true;
        this._state = value;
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

    public long WaitHeroTime
    {
      get
      {
        return _waitHeroTime;
      }
      set
      {
        __isset.waitHeroTime = true;
        this._waitHeroTime = value;
      }
    }

    public long DiningEndTime
    {
      get
      {
        return _diningEndTime;
      }
      set
      {
        __isset.diningEndTime = true;
        this._diningEndTime = value;
      }
    }

    public List<string> DiningAwardList
    {
      get
      {
        return _diningAwardList;
      }
      set
      {
        __isset.diningAwardList = true;
        this._diningAwardList = value;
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
            if (field.Type == TType.I32) {
              State = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              FoodItemId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              HeroId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              WaitHeroTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              DiningEndTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                DiningAwardList = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  DiningAwardList.Add(_elem3);
                }
                iprot.ReadListEnd();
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
      TStruct struc = new TStruct("DFoodTable");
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
      if (__isset.state) {
        field.Name = "state";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(State);
        oprot.WriteFieldEnd();
      }
      if (FoodItemId != null && __isset.foodItemId) {
        field.Name = "foodItemId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FoodItemId);
        oprot.WriteFieldEnd();
      }
      if (HeroId != null && __isset.heroId) {
        field.Name = "heroId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(HeroId);
        oprot.WriteFieldEnd();
      }
      if (__isset.waitHeroTime) {
        field.Name = "waitHeroTime";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(WaitHeroTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.diningEndTime) {
        field.Name = "diningEndTime";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(DiningEndTime);
        oprot.WriteFieldEnd();
      }
      if (DiningAwardList != null && __isset.diningAwardList) {
        field.Name = "diningAwardList";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, DiningAwardList.Count));
          foreach (string _iter4 in DiningAwardList)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DFoodTable(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",State: ");
      __sb.Append(State);
      __sb.Append(",FoodItemId: ");
      __sb.Append(FoodItemId);
      __sb.Append(",HeroId: ");
      __sb.Append(HeroId);
      __sb.Append(",WaitHeroTime: ");
      __sb.Append(WaitHeroTime);
      __sb.Append(",DiningEndTime: ");
      __sb.Append(DiningEndTime);
      __sb.Append(",DiningAwardList: ");
      __sb.Append(DiningAwardList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
