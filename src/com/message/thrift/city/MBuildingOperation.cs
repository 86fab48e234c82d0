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
  /// Operation codes of MBuildingOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MBuildingOperationConstants {
    public static int CREATE = 1;
    public static int UPGRADE = 2;
    public static int REBUILD = 3;
    public static int GETSTATE = 4;
    public static int UPDATEINFO = 5;
  }
  /// <summary>
  /// Building operations in the home city: creating a building on a plot, upgrading it, rebuilding it as
  /// another kind, asking for its state (finishing a timer with diamonds when UseDiamond is set) and
  /// buying a bed slot.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MBuildingOperation : TBase
  {
    private int _opType;
    private string _cityId;
    private string _buildingId;
    private string _buildingRefId;
    private int _choice;
    private int _bedId;
    private bool _useDiamond;
    private com.model.thrift.game.DCity _resCity;
    private com.model.thrift.game.DBuilding _resBuilding;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private List<com.model.thrift.game.DHero> _heroBagList;
    private com.model.thrift.game.DBag _resBag;
    private List<com.model.thrift.game.DProp> _resPropList;
    private List<com.model.thrift.game.DProp> _resRemovePropList;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool cityId;
      public bool buildingId;
      public bool buildingRefId;
      public bool choice;
      public bool bedId;
      public bool useDiamond;
      public bool resCity;
      public bool resBuilding;
      public bool resPlayerProfile;
      public bool heroBagList;
      public bool resBag;
      public bool resPropList;
      public bool resRemovePropList;
      public bool extension;
    }

    public MBuildingOperation() {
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

    public string BuildingRefId
    {
      get
      {
        return _buildingRefId;
      }
      set
      {
        __isset.buildingRefId = true;
        this._buildingRefId = value;
      }
    }

    public int Choice
    {
      get
      {
        return _choice;
      }
      set
      {
        __isset.choice = true;
        this._choice = value;
      }
    }

    public int BedId
    {
      get
      {
        return _bedId;
      }
      set
      {
        __isset.bedId = true;
        this._bedId = value;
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

    public com.model.thrift.game.DBuilding ResBuilding
    {
      get
      {
        return _resBuilding;
      }
      set
      {
        __isset.resBuilding = true;
        this._resBuilding = value;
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

    public List<com.model.thrift.game.DHero> HeroBagList
    {
      get
      {
        return _heroBagList;
      }
      set
      {
        __isset.heroBagList = true;
        this._heroBagList = value;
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

    public List<com.model.thrift.game.DProp> ResPropList
    {
      get
      {
        return _resPropList;
      }
      set
      {
        __isset.resPropList = true;
        this._resPropList = value;
      }
    }

    public List<com.model.thrift.game.DProp> ResRemovePropList
    {
      get
      {
        return _resRemovePropList;
      }
      set
      {
        __isset.resRemovePropList = true;
        this._resRemovePropList = value;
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
              BuildingId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              BuildingRefId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Choice = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              BedId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              UseDiamond = iprot.ReadBool();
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
              ResBuilding = new com.model.thrift.game.DBuilding();
              ResBuilding.Read(iprot);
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
          case 11:
            if (field.Type == TType.List) {
              {
                HeroBagList = new List<com.model.thrift.game.DHero>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DHero _elem3;
                  _elem3 = new com.model.thrift.game.DHero();
                  _elem3.Read(iprot);
                  HeroBagList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              ResBag = new com.model.thrift.game.DBag();
              ResBag.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.List) {
              {
                ResPropList = new List<com.model.thrift.game.DProp>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  com.model.thrift.game.DProp _elem6;
                  _elem6 = new com.model.thrift.game.DProp();
                  _elem6.Read(iprot);
                  ResPropList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.List) {
              {
                ResRemovePropList = new List<com.model.thrift.game.DProp>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  com.model.thrift.game.DProp _elem9;
                  _elem9 = new com.model.thrift.game.DProp();
                  _elem9.Read(iprot);
                  ResRemovePropList.Add(_elem9);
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
                TMap _map10 = iprot.ReadMapBegin();
                for( int _i11 = 0; _i11 < _map10.Count; ++_i11)
                {
                  string _key12;
                  byte[] _val13;
                  _key12 = iprot.ReadString();
                  _val13 = iprot.ReadBinary();
                  Extension[_key12] = _val13;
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
      TStruct struc = new TStruct("MBuildingOperation");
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
      if (BuildingId != null && __isset.buildingId) {
        field.Name = "buildingId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuildingId);
        oprot.WriteFieldEnd();
      }
      if (BuildingRefId != null && __isset.buildingRefId) {
        field.Name = "buildingRefId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuildingRefId);
        oprot.WriteFieldEnd();
      }
      if (__isset.choice) {
        field.Name = "choice";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Choice);
        oprot.WriteFieldEnd();
      }
      if (__isset.bedId) {
        field.Name = "bedId";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BedId);
        oprot.WriteFieldEnd();
      }
      if (__isset.useDiamond) {
        field.Name = "useDiamond";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(UseDiamond);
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
      if (ResBuilding != null && __isset.resBuilding) {
        field.Name = "resBuilding";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        ResBuilding.Write(oprot);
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
      if (HeroBagList != null && __isset.heroBagList) {
        field.Name = "heroBagList";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, HeroBagList.Count));
          foreach (com.model.thrift.game.DHero _iter14 in HeroBagList)
          {
            _iter14.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResBag != null && __isset.resBag) {
        field.Name = "resBag";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        ResBag.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPropList != null && __isset.resPropList) {
        field.Name = "resPropList";
        field.Type = TType.List;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResPropList.Count));
          foreach (com.model.thrift.game.DProp _iter15 in ResPropList)
          {
            _iter15.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResRemovePropList != null && __isset.resRemovePropList) {
        field.Name = "resRemovePropList";
        field.Type = TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResRemovePropList.Count));
          foreach (com.model.thrift.game.DProp _iter16 in ResRemovePropList)
          {
            _iter16.Write(oprot);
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
          foreach (string _iter17 in Extension.Keys)
          {
            oprot.WriteString(_iter17);
            oprot.WriteBinary(Extension[_iter17]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MBuildingOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",CityId: ");
      __sb.Append(CityId);
      __sb.Append(",BuildingId: ");
      __sb.Append(BuildingId);
      __sb.Append(",BuildingRefId: ");
      __sb.Append(BuildingRefId);
      __sb.Append(",Choice: ");
      __sb.Append(Choice);
      __sb.Append(",BedId: ");
      __sb.Append(BedId);
      __sb.Append(",UseDiamond: ");
      __sb.Append(UseDiamond);
      __sb.Append(",ResCity: ");
      __sb.Append((ResCity == null) ? "<null>" : ResCity.ToString());
      __sb.Append(",ResBuilding: ");
      __sb.Append((ResBuilding == null) ? "<null>" : ResBuilding.ToString());
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append((ResPlayerProfile == null) ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",HeroBagList: ");
      __sb.Append(HeroBagList);
      __sb.Append(",ResBag: ");
      __sb.Append((ResBag == null) ? "<null>" : ResBag.ToString());
      __sb.Append(",ResPropList: ");
      __sb.Append(ResPropList);
      __sb.Append(",ResRemovePropList: ");
      __sb.Append(ResRemovePropList);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
