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
  /// A guild guardian's state: spec id, level, evolution level, experience, cultivated properties, HP, satiation and occupation state.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DGuardian : TBase
  {
    private string _id_I;
    private string _refId;
    private int _level;
    private int _evoLevel;
    private int _exp;
    private List<double> _commonCultivateProperty;
    private List<double> _diamondCultivateProperty;
    private double _curHpPercent;
    private double _curGuildBattleHpPercent;
    private int _occuptyState;
    private int _satiation;
    private long _mark;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool refId;
      public bool level;
      public bool evoLevel;
      public bool exp;
      public bool commonCultivateProperty;
      public bool diamondCultivateProperty;
      public bool curHpPercent;
      public bool curGuildBattleHpPercent;
      public bool occuptyState;
      public bool satiation;
      public bool mark;
    }

    public DGuardian() {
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

    public string RefId
    {
      get
      {
        return _refId;
      }
      set
      {
        __isset.refId = true;
        this._refId = value;
      }
    }

    public int Level
    {
      get
      {
        return _level;
      }
      set
      {
        __isset.level = true;
        this._level = value;
      }
    }

    public int EvoLevel
    {
      get
      {
        return _evoLevel;
      }
      set
      {
        __isset.evoLevel = true;
        this._evoLevel = value;
      }
    }

    public int Exp
    {
      get
      {
        return _exp;
      }
      set
      {
        __isset.exp = true;
        this._exp = value;
      }
    }

    public List<double> CommonCultivateProperty
    {
      get
      {
        return _commonCultivateProperty;
      }
      set
      {
        __isset.commonCultivateProperty = true;
        this._commonCultivateProperty = value;
      }
    }

    public List<double> DiamondCultivateProperty
    {
      get
      {
        return _diamondCultivateProperty;
      }
      set
      {
        __isset.diamondCultivateProperty = true;
        this._diamondCultivateProperty = value;
      }
    }

    public double CurHpPercent
    {
      get
      {
        return _curHpPercent;
      }
      set
      {
        __isset.curHpPercent = true;
        this._curHpPercent = value;
      }
    }

    public double CurGuildBattleHpPercent
    {
      get
      {
        return _curGuildBattleHpPercent;
      }
      set
      {
        __isset.curGuildBattleHpPercent = true;
        this._curGuildBattleHpPercent = value;
      }
    }

    public int OccuptyState
    {
      get
      {
        return _occuptyState;
      }
      set
      {
        __isset.occuptyState = true;
        this._occuptyState = value;
      }
    }

    public int Satiation
    {
      get
      {
        return _satiation;
      }
      set
      {
        __isset.satiation = true;
        this._satiation = value;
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
              Id_I = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              RefId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              EvoLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Exp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                CommonCultivateProperty = new List<double>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  double _elem3;
                  _elem3 = iprot.ReadDouble();
                  CommonCultivateProperty.Add(_elem3);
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
                DiamondCultivateProperty = new List<double>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  double _elem6;
                  _elem6 = iprot.ReadDouble();
                  DiamondCultivateProperty.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Double) {
              CurHpPercent = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Double) {
              CurGuildBattleHpPercent = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              OccuptyState = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Satiation = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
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
      TStruct struc = new TStruct("DGuardian");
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
      if (RefId != null && __isset.refId) {
        field.Name = "refId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(RefId);
        oprot.WriteFieldEnd();
      }
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.evoLevel) {
        field.Name = "evoLevel";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EvoLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.exp) {
        field.Name = "exp";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Exp);
        oprot.WriteFieldEnd();
      }
      if (CommonCultivateProperty != null && __isset.commonCultivateProperty) {
        field.Name = "commonCultivateProperty";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Double, CommonCultivateProperty.Count));
          foreach (double _iter7 in CommonCultivateProperty)
          {
            oprot.WriteDouble(_iter7);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DiamondCultivateProperty != null && __isset.diamondCultivateProperty) {
        field.Name = "diamondCultivateProperty";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Double, DiamondCultivateProperty.Count));
          foreach (double _iter8 in DiamondCultivateProperty)
          {
            oprot.WriteDouble(_iter8);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.curHpPercent) {
        field.Name = "curHpPercent";
        field.Type = TType.Double;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(CurHpPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.curGuildBattleHpPercent) {
        field.Name = "curGuildBattleHpPercent";
        field.Type = TType.Double;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(CurGuildBattleHpPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.occuptyState) {
        field.Name = "occuptyState";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OccuptyState);
        oprot.WriteFieldEnd();
      }
      if (__isset.satiation) {
        field.Name = "satiation";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Satiation);
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DGuardian(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",RefId: ");
      __sb.Append(RefId);
      __sb.Append(",Level: ");
      __sb.Append(Level);
      __sb.Append(",EvoLevel: ");
      __sb.Append(EvoLevel);
      __sb.Append(",Exp: ");
      __sb.Append(Exp);
      __sb.Append(",CommonCultivateProperty: ");
      __sb.Append(CommonCultivateProperty);
      __sb.Append(",DiamondCultivateProperty: ");
      __sb.Append(DiamondCultivateProperty);
      __sb.Append(",CurHpPercent: ");
      __sb.Append(CurHpPercent);
      __sb.Append(",CurGuildBattleHpPercent: ");
      __sb.Append(CurGuildBattleHpPercent);
      __sb.Append(",OccuptyState: ");
      __sb.Append(OccuptyState);
      __sb.Append(",Satiation: ");
      __sb.Append(Satiation);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
