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
  /// Operation codes of MVipOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MVipOperationConstants {
    public static int GET_ORDERID = 1;
    public static int RESET_SKY = 2;
    public static int BUY_KINGDOM = 3;
    public static int BUY_GUILD_BATTLE = 4;
  }
  /// <summary>
  /// VIP purchases: an order id for a payment, and buying more sky-land, kingdom or guild-battle
  /// attempts; the reply carries the updated VIP data and player profile.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MVipOperation : TBase
  {
    private int _opType;
    private Dictionary<string, string> _orderData;
    private string _orderId;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private com.model.thrift.game.DVip _resVipData;
    private com.model.thrift.game.DKingdom _resKingdom;
    private com.model.thrift.game.DGuildMember _resGuildMember;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool orderData;
      public bool orderId;
      public bool resPlayerProfile;
      public bool resVipData;
      public bool resKingdom;
      public bool resGuildMember;
      public bool extension;
    }

    public MVipOperation() {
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

    public Dictionary<string, string> OrderData
    {
      get
      {
        return _orderData;
      }
      set
      {
        __isset.orderData = true;
        this._orderData = value;
      }
    }

    public string OrderId
    {
      get
      {
        return _orderId;
      }
      set
      {
        __isset.orderId = true;
        this._orderId = value;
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
            if (field.Type == TType.Map) {
              {
                OrderData = new Dictionary<string, string>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  string _val4;
                  _key3 = iprot.ReadString();
                  _val4 = iprot.ReadString();
                  OrderData[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              OrderId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              ResPlayerProfile = new com.model.thrift.game.DPlayerProfile();
              ResPlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              ResVipData = new com.model.thrift.game.DVip();
              ResVipData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              ResKingdom = new com.model.thrift.game.DKingdom();
              ResKingdom.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ResGuildMember = new com.model.thrift.game.DGuildMember();
              ResGuildMember.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map5 = iprot.ReadMapBegin();
                for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  string _key7;
                  byte[] _val8;
                  _key7 = iprot.ReadString();
                  _val8 = iprot.ReadBinary();
                  Extension[_key7] = _val8;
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
      TStruct struc = new TStruct("MVipOperation");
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
      if (OrderData != null && __isset.orderData) {
        field.Name = "orderData";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, OrderData.Count));
          foreach (string _iter9 in OrderData.Keys)
          {
            oprot.WriteString(_iter9);
            oprot.WriteString(OrderData[_iter9]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (OrderId != null && __isset.orderId) {
        field.Name = "orderId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OrderId);
        oprot.WriteFieldEnd();
      }
      if (ResPlayerProfile != null && __isset.resPlayerProfile) {
        field.Name = "resPlayerProfile";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        ResPlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResVipData != null && __isset.resVipData) {
        field.Name = "resVipData";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        ResVipData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResKingdom != null && __isset.resKingdom) {
        field.Name = "resKingdom";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        ResKingdom.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResGuildMember != null && __isset.resGuildMember) {
        field.Name = "resGuildMember";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ResGuildMember.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter10 in Extension.Keys)
          {
            oprot.WriteString(_iter10);
            oprot.WriteBinary(Extension[_iter10]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MVipOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",OrderData: ");
      __sb.Append(OrderData);
      __sb.Append(",OrderId: ");
      __sb.Append(OrderId);
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append((ResPlayerProfile == null) ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",ResVipData: ");
      __sb.Append((ResVipData == null) ? "<null>" : ResVipData.ToString());
      __sb.Append(",ResKingdom: ");
      __sb.Append((ResKingdom == null) ? "<null>" : ResKingdom.ToString());
      __sb.Append(",ResGuildMember: ");
      __sb.Append((ResGuildMember == null) ? "<null>" : ResGuildMember.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
