using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.city
{
  public static class MGemOperationConstants {
    public static int UPGRADE_GEM = 1;
  }
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MGemOperation : TBase
  {
    private string _gemId;
    private int _opType;
    private string _bagId;
    private int _gemNum;
    private com.model.thrift.game.DGem _resOldGem;
    private com.model.thrift.game.DGem _resNewGem;
    private com.model.thrift.game.DBag _resBag;
    private com.model.thrift.game.DPlayerProfile _resPlayer;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool gemId;
      public bool opType;
      public bool bagId;
      public bool gemNum;
      public bool resOldGem;
      public bool resNewGem;
      public bool resBag;
      public bool resPlayer;
      public bool extension;
    }

    public MGemOperation() {
    }

    public string GemId
    {
      get
      {
        return _gemId;
      }
      set
      {
        __isset.gemId = true;
        this._gemId = value;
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

    public int GemNum
    {
      get
      {
        return _gemNum;
      }
      set
      {
        __isset.gemNum = true;
        this._gemNum = value;
      }
    }

    public com.model.thrift.game.DGem ResOldGem
    {
      get
      {
        return _resOldGem;
      }
      set
      {
        __isset.resOldGem = true;
        this._resOldGem = value;
      }
    }

    public com.model.thrift.game.DGem ResNewGem
    {
      get
      {
        return _resNewGem;
      }
      set
      {
        __isset.resNewGem = true;
        this._resNewGem = value;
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
            if (field.Type == TType.String) {
              GemId = iprot.ReadString();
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
            if (field.Type == TType.I32) {
              GemNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              ResOldGem = new com.model.thrift.game.DGem();
              ResOldGem.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              ResNewGem = new com.model.thrift.game.DGem();
              ResNewGem.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ResBag = new com.model.thrift.game.DBag();
              ResBag.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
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
                TMap _map15 = iprot.ReadMapBegin();
                for( int _i16 = 0; _i16 < _map15.Count; ++_i16)
                {
                  string _key17;
                  byte[] _val18;
                  _key17 = iprot.ReadString();
                  _val18 = iprot.ReadBinary();
                  Extension[_key17] = _val18;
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
      TStruct struc = new TStruct("MGemOperation");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (GemId != null && __isset.gemId) {
        field.Name = "gemId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GemId);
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
      if (__isset.gemNum) {
        field.Name = "gemNum";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GemNum);
        oprot.WriteFieldEnd();
      }
      if (ResOldGem != null && __isset.resOldGem) {
        field.Name = "resOldGem";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        ResOldGem.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResNewGem != null && __isset.resNewGem) {
        field.Name = "resNewGem";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        ResNewGem.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResBag != null && __isset.resBag) {
        field.Name = "resBag";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ResBag.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ResPlayer != null && __isset.resPlayer) {
        field.Name = "resPlayer";
        field.Type = TType.Struct;
        field.ID = 8;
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
          foreach (string _iter19 in Extension.Keys)
          {
            oprot.WriteString(_iter19);
            oprot.WriteBinary(Extension[_iter19]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MGemOperation(");
      __sb.Append("GemId: ");
      __sb.Append(GemId);
      __sb.Append(",OpType: ");
      __sb.Append(OpType);
      __sb.Append(",BagId: ");
      __sb.Append(BagId);
      __sb.Append(",GemNum: ");
      __sb.Append(GemNum);
      __sb.Append(",ResOldGem: ");
      __sb.Append((ResOldGem == null) ? "<null>" : ResOldGem.ToString());
      __sb.Append(",ResNewGem: ");
      __sb.Append((ResNewGem == null) ? "<null>" : ResNewGem.ToString());
      __sb.Append(",ResBag: ");
      __sb.Append((ResBag == null) ? "<null>" : ResBag.ToString());
      __sb.Append(",ResPlayer: ");
      __sb.Append((ResPlayer == null) ? "<null>" : ResPlayer.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
