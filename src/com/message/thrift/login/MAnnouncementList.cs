using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.login
{
  /// <summary>
  /// The announcements shown at login.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MAnnouncementList : TBase
  {
    private List<com.model.thrift.global.DAnnouncement> _announcementList;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool announcementList;
    }

    public MAnnouncementList() {
    }

    public List<com.model.thrift.global.DAnnouncement> AnnouncementList
    {
      get
      {
        return _announcementList;
      }
      set
      {
        __isset.announcementList = true;
        this._announcementList = value;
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
                AnnouncementList = new List<com.model.thrift.global.DAnnouncement>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.global.DAnnouncement _elem3;
                  _elem3 = new com.model.thrift.global.DAnnouncement();
                  _elem3.Read(iprot);
                  AnnouncementList.Add(_elem3);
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
      TStruct struc = new TStruct("MAnnouncementList");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (AnnouncementList != null && __isset.announcementList) {
        field.Name = "announcementList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AnnouncementList.Count));
          foreach (com.model.thrift.global.DAnnouncement _iter4 in AnnouncementList)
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
      StringBuilder __sb = new StringBuilder("MAnnouncementList(");
      __sb.Append("AnnouncementList: ");
      __sb.Append(AnnouncementList);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
