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
  /// Operation codes of MMedicaOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MMedicaOperationConstants {
    public static int USE_MEDICA = 1;
  }
  /// <summary>
  /// Uses one medicine from a bag and returns the medicine stack with its remaining count and the player
  /// profile.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MMedicaOperation : TBase
  {
    private int _opType;
    private string _medicaId;
    private string _bagId;
    private int _medicaNum;
    private com.model.thrift.game.DMedica _resMedica;
    private com.model.thrift.game.DPlayerProfile _resPlayer;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool medicaId;
      public bool bagId;
      public bool medicaNum;
      public bool resMedica;
      public bool resPlayer;
      public bool extension;
    }

    public MMedicaOperation() {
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

    public string MedicaId
    {
      get
      {
        return _medicaId;
      }
      set
      {
        __isset.medicaId = true;
        this._medicaId = value;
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

    public int MedicaNum
    {
      get
      {
        return _medicaNum;
      }
      set
      {
        __isset.medicaNum = true;
        this._medicaNum = value;
      }
    }

    public com.model.thrift.game.DMedica ResMedica
    {
      get
      {
        return _resMedica;
      }
      set
      {
        __isset.resMedica = true;
        this._resMedica = value;
      }
    }

    public com.model.thrift.game.DPlayerProfile ResPlayer
    {
      get
      {
        return _resPlayer;
      }
      set
      {
        __isset.resPlayer = true;
        this._resPlayer = value;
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
              MedicaId = iprot.ReadString();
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
            if (field.Type == TType.I32) {
              MedicaNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              ResMedica = new com.model.thrift.game.DMedica();
              ResMedica.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              ResPlayer = new com.model.thrift.game.DPlayerProfile();
              ResPlayer.Read(iprot);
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
      TStruct struc = new TStruct("MMedicaOperation");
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
      if (MedicaId != null && __isset.medicaId) {
        field.Name = "medicaId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MedicaId);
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
      if (__isset.medicaNum) {
        field.Name = "medicaNum";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MedicaNum);
        oprot.WriteFieldEnd();
      }
      if (ResMedica != null && __isset.resMedica) {
        field.Name = "resMedica";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        ResMedica.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPlayer != null && __isset.resPlayer) {
        field.Name = "resPlayer";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        ResPlayer.Write(oprot);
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
      StringBuilder __sb = new StringBuilder("MMedicaOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",MedicaId: ");
      __sb.Append(MedicaId);
      __sb.Append(",BagId: ");
      __sb.Append(BagId);
      __sb.Append(",MedicaNum: ");
      __sb.Append(MedicaNum);
      __sb.Append(",ResMedica: ");
      __sb.Append((ResMedica == null) ? "<null>" : ResMedica.ToString());
      __sb.Append(",ResPlayer: ");
      __sb.Append((ResPlayer == null) ? "<null>" : ResPlayer.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
