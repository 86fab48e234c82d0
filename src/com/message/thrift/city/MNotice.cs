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
  /// Notice poll request and reply: the server returns the current list of scrolling notices.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MNotice : TBase
  {
    private List<com.model.thrift.game.DNotice> _resNoticeList;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool resNoticeList;
    }

    public MNotice() {
    }

    public List<com.model.thrift.game.DNotice> ResNoticeList
    {
      get
      {
        return _resNoticeList;
      }
      set
      {
        __isset.resNoticeList = true;
        this._resNoticeList = value;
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
            if (field.Type == TType.List) {
              {
                ResNoticeList = new List<com.model.thrift.game.DNotice>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DNotice _elem3;
                  _elem3 = new com.model.thrift.game.DNotice();
                  _elem3.Read(iprot);
                  ResNoticeList.Add(_elem3);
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
      TStruct struc = new TStruct("MNotice");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (ResNoticeList != null && __isset.resNoticeList) {
        field.Name = "resNoticeList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ResNoticeList.Count));
          foreach (com.model.thrift.game.DNotice _iter4 in ResNoticeList)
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
      StringBuilder __sb = new StringBuilder("MNotice(");
      __sb.Append("ResNoticeList: ");
      __sb.Append(ResNoticeList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
