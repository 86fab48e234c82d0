using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.model.thrift.@global
{

  /// <summary>
  /// Server-wide game settings sent at login: equipment quality step, building and dungeon limits, king level gates, activity buildings and the easy-access web URL.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DGlobalProfile : TBase
  {
    private int _equipQualityLimit;
    private int _buildingLimit;
    private int _meanwhileDungeonlimit;
    private int _kingTable;
    private string _easyAccessWebUrl;
    private List<string> _activityBuilding;
    private long _mark;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool equipQualityLimit;
      public bool buildingLimit;
      public bool meanwhileDungeonlimit;
      public bool kingTable;
      public bool easyAccessWebUrl;
      public bool activityBuilding;
      public bool mark;
    }

    public DGlobalProfile() {
    }

    public int EquipQualityLimit
    {
      get
      {
        return _equipQualityLimit;
      }
      set
      {
        __isset.equipQualityLimit = true;
        this._equipQualityLimit = value;
      }
    }

    public int BuildingLimit
    {
      get
      {
        return _buildingLimit;
      }
      set
      {
        __isset.buildingLimit = true;
        this._buildingLimit = value;
      }
    }

    public int MeanwhileDungeonlimit
    {
      get
      {
        return _meanwhileDungeonlimit;
      }
      set
      {
        __isset.meanwhileDungeonlimit = true;
        this._meanwhileDungeonlimit = value;
      }
    }

    public int KingTable
    {
      get
      {
        return _kingTable;
      }
      set
      {
        __isset.kingTable = true;
        this._kingTable = value;
      }
    }

    public string EasyAccessWebUrl
    {
      get
      {
        return _easyAccessWebUrl;
      }
      set
      {
        __isset.easyAccessWebUrl = true;
        this._easyAccessWebUrl = value;
      }
    }

    public List<string> ActivityBuilding
    {
      get
      {
        return _activityBuilding;
      }
      set
      {
        __isset.activityBuilding = true;
        this._activityBuilding = value;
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
            if (field.Type == TType.I32) {
              EquipQualityLimit = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              BuildingLimit = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              MeanwhileDungeonlimit = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              KingTable = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              EasyAccessWebUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                ActivityBuilding = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  ActivityBuilding.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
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
      TStruct struc = new TStruct("DGlobalProfile");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.equipQualityLimit) {
        field.Name = "equipQualityLimit";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EquipQualityLimit);
        oprot.WriteFieldEnd();
      }
      if (__isset.buildingLimit) {
        field.Name = "buildingLimit";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BuildingLimit);
        oprot.WriteFieldEnd();
      }
      if (__isset.meanwhileDungeonlimit) {
        field.Name = "meanwhileDungeonlimit";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MeanwhileDungeonlimit);
        oprot.WriteFieldEnd();
      }
      if (__isset.kingTable) {
        field.Name = "kingTable";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(KingTable);
        oprot.WriteFieldEnd();
      }
      if (EasyAccessWebUrl != null && __isset.easyAccessWebUrl) {
        field.Name = "easyAccessWebUrl";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EasyAccessWebUrl);
        oprot.WriteFieldEnd();
      }
      if (ActivityBuilding != null && __isset.activityBuilding) {
        field.Name = "activityBuilding";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, ActivityBuilding.Count));
          foreach (string _iter4 in ActivityBuilding)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DGlobalProfile(");
      __sb.Append("EquipQualityLimit: ");
      __sb.Append(EquipQualityLimit);
      __sb.Append(",BuildingLimit: ");
      __sb.Append(BuildingLimit);
      __sb.Append(",MeanwhileDungeonlimit: ");
      __sb.Append(MeanwhileDungeonlimit);
      __sb.Append(",KingTable: ");
      __sb.Append(KingTable);
      __sb.Append(",EasyAccessWebUrl: ");
      __sb.Append(EasyAccessWebUrl);
      __sb.Append(",ActivityBuilding: ");
      __sb.Append(ActivityBuilding);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
