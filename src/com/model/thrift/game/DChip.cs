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
  /// One owned hero or equipment chip (fragment) stack: instance id, spec id and count.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DChip : TBase
  {
    private string _id_I;
    private string _refId;
    private int _chipNum;
    private long _mark;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool refId;
      public bool chipNum;
      public bool mark;
    }

    public DChip() {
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

    public int ChipNum
    {
      get
      {
        return _chipNum;
      }
      set
      {
        __isset.chipNum = true;
        this._chipNum = value;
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
              ChipNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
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
      TStruct struc = new TStruct("DChip");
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
      if (__isset.chipNum) {
        field.Name = "chipNum";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChipNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DChip(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",RefId: ");
      __sb.Append(RefId);
      __sb.Append(",ChipNum: ");
      __sb.Append(ChipNum);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
