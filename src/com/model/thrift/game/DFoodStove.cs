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
  /// One cooking stove in the food city: state, cooking hero, food being cooked and its end time.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DFoodStove : TBase
  {
    private string _id_I;
    private int _state;
    private string _heroRefId;
    private string _foodItemId;
    private long _makeEndTime;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool state;
      public bool heroRefId;
      public bool foodItemId;
      public bool makeEndTime;
    }

    public DFoodStove() {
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

    public string HeroRefId
    {
      get
      {
        return _heroRefId;
      }
      set
      {
        __isset.heroRefId = true;
        this._heroRefId = value;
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

    public long MakeEndTime
    {
      get
      {
        return _makeEndTime;
      }
      set
      {
        __isset.makeEndTime = true;
        this._makeEndTime = value;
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
              HeroRefId = iprot.ReadString();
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
            if (field.Type == TType.I64) {
              MakeEndTime = iprot.ReadI64();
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
      TStruct struc = new TStruct("DFoodStove");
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
      if (HeroRefId != null && __isset.heroRefId) {
        field.Name = "heroRefId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(HeroRefId);
        oprot.WriteFieldEnd();
      }
      if (FoodItemId != null && __isset.foodItemId) {
        field.Name = "foodItemId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FoodItemId);
        oprot.WriteFieldEnd();
      }
      if (__isset.makeEndTime) {
        field.Name = "makeEndTime";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(MakeEndTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DFoodStove(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",State: ");
      __sb.Append(State);
      __sb.Append(",HeroRefId: ");
      __sb.Append(HeroRefId);
      __sb.Append(",FoodItemId: ");
      __sb.Append(FoodItemId);
      __sb.Append(",MakeEndTime: ");
      __sb.Append(MakeEndTime);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
