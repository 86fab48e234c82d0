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
  /// Operation codes of MChipOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MChipOperationConstants {
    public static int EQUIP_CHIP = 1;
    public static int HERO_CHIP = 2;
  }
  /// <summary>
  /// Composes chips in the bag: equipment chips into an equipment (the reply carries the chip,
  /// the equipment and the city), or hero chips into a new bag hero (the chip, the hero and the bag).
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MChipOperation : TBase
  {
    private string _id;
    private int _opType;
    private string _bagId;
    private string _cityId;
    private com.model.thrift.game.DChip _resChip;
    private com.model.thrift.game.DEquip _resEquip;
    private com.model.thrift.game.DHero _resHero;
    private com.model.thrift.game.DCity _resCity;
    private com.model.thrift.game.DBag _bagProfile;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id;
      public bool opType;
      public bool bagId;
      public bool cityId;
      public bool resChip;
      public bool resEquip;
      public bool resHero;
      public bool resCity;
      public bool bagProfile;
      public bool resPlayerProfile;
      public bool extension;
    }

    public MChipOperation() {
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

    public com.model.thrift.game.DChip ResChip
    {
      get
      {
        return _resChip;
      }
      set
      {
        __isset.resChip = true;
        this._resChip = value;
      }
    }

    public com.model.thrift.game.DEquip ResEquip
    {
      get
      {
        return _resEquip;
      }
      set
      {
        __isset.resEquip = true;
        this._resEquip = value;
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

    public com.model.thrift.game.DBag BagProfile
    {
      get
      {
        return _bagProfile;
      }
      set
      {
        __isset.bagProfile = true;
        this._bagProfile = value;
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
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              OpType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              BagId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              CityId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              ResChip = new com.model.thrift.game.DChip();
              ResChip.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              ResEquip = new com.model.thrift.game.DEquip();
              ResEquip.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ResHero = new com.model.thrift.game.DHero();
              ResHero.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              ResCity = new com.model.thrift.game.DCity();
              ResCity.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              BagProfile = new com.model.thrift.game.DBag();
              BagProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              ResPlayerProfile = new com.model.thrift.game.DPlayerProfile();
              ResPlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  string _key3;
                  byte[] _val4;
                  _key3 = iprot.ReadString();
                  _val4 = iprot.ReadBinary();
                  Extension[_key3] = _val4;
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
      TStruct struc = new TStruct("MChipOperation");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.opType) {
        field.Name = "opType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpType);
        oprot.WriteFieldEnd();
      }
      if (BagId != null && __isset.bagId) {
        field.Name = "bagId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BagId);
        oprot.WriteFieldEnd();
      }
      if (CityId != null && __isset.cityId) {
        field.Name = "cityId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CityId);
        oprot.WriteFieldEnd();
      }
      if (ResChip != null && __isset.resChip) {
        field.Name = "resChip";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        ResChip.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResEquip != null && __isset.resEquip) {
        field.Name = "resEquip";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        ResEquip.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResHero != null && __isset.resHero) {
        field.Name = "resHero";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ResHero.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResCity != null && __isset.resCity) {
        field.Name = "resCity";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        ResCity.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BagProfile != null && __isset.bagProfile) {
        field.Name = "bagProfile";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        BagProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPlayerProfile != null && __isset.resPlayerProfile) {
        field.Name = "resPlayerProfile";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        ResPlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter5 in Extension.Keys)
          {
            oprot.WriteString(_iter5);
            oprot.WriteBinary(Extension[_iter5]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MChipOperation(");
      __sb.Append("Id: ");
      __sb.Append(Id);
      __sb.Append(",OpType: ");
      __sb.Append(OpType);
      __sb.Append(",BagId: ");
      __sb.Append(BagId);
      __sb.Append(",CityId: ");
      __sb.Append(CityId);
      __sb.Append(",ResChip: ");
      __sb.Append((ResChip == null) ? "<null>" : ResChip.ToString());
      __sb.Append(",ResEquip: ");
      __sb.Append((ResEquip == null) ? "<null>" : ResEquip.ToString());
      __sb.Append(",ResHero: ");
      __sb.Append((ResHero == null) ? "<null>" : ResHero.ToString());
      __sb.Append(",ResCity: ");
      __sb.Append((ResCity == null) ? "<null>" : ResCity.ToString());
      __sb.Append(",BagProfile: ");
      __sb.Append((BagProfile == null) ? "<null>" : BagProfile.ToString());
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append((ResPlayerProfile == null) ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
