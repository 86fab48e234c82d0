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
  /// Root client config loaded from a binary file: the CDN download URL and the game server entries.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DRootConfig : TBase
  {
    private string _downloadUrl;
    private List<com.model.thrift.global.DServer> _server;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool downloadUrl;
      public bool server;
    }

    public DRootConfig() {
    }

    public string DownloadUrl
    {
      get
      {
        return _downloadUrl;
      }
      set
      {
        __isset.downloadUrl = true;
        this._downloadUrl = value;
      }
    }

    public List<com.model.thrift.global.DServer> Server
    {
      get
      {
        return _server;
      }
      set
      {
        __isset.server = true;
        this._server = value;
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
              DownloadUrl = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                Server = new List<com.model.thrift.global.DServer>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.global.DServer _elem3;
                  _elem3 = new com.model.thrift.global.DServer();
                  _elem3.Read(iprot);
                  Server.Add(_elem3);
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
      TStruct struc = new TStruct("DRootConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (DownloadUrl != null && __isset.downloadUrl) {
        field.Name = "downloadUrl";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(DownloadUrl);
        oprot.WriteFieldEnd();
      }
      if (Server != null && __isset.server) {
        field.Name = "server";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Server.Count));
          foreach (com.model.thrift.global.DServer _iter4 in Server)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DRootConfig(");
      __sb.Append("DownloadUrl: ");
      __sb.Append(DownloadUrl);
      __sb.Append(",Server: ");
      __sb.Append(Server);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
