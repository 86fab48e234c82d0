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
  /// One mail between players: sender, receiver, content, type, read flag and attached materials.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DMail : TBase
  {
    private string _id_I;
    private string _getMailPlayerId;
    private string _mailContent;
    private string _nickName_K;
    private string _ownerId_K;
    private string _time;
    private int _type;
    private bool _haveRead;
    private List<string> _materials;
    private string _face;
    private string _bedId;
    private string _buildingId;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool getMailPlayerId;
      public bool mailContent;
      public bool nickName_K;
      public bool ownerId_K;
      public bool time;
      public bool type;
      public bool haveRead;
      public bool materials;
      public bool face;
      public bool bedId;
      public bool buildingId;
    }

    public DMail() {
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

    public string GetMailPlayerId
    {
      get
      {
        return _getMailPlayerId;
      }
      set
      {
        __isset.getMailPlayerId = true;
        this._getMailPlayerId = value;
      }
    }

    public string MailContent
    {
      get
      {
        return _mailContent;
      }
      set
      {
        __isset.mailContent = true;
        this._mailContent = value;
      }
    }

    public string NickName_K
    {
      get
      {
        return _nickName_K;
      }
      set
      {
        __isset.nickName_K = true;
        this._nickName_K = value;
      }
    }

    public string OwnerId_K
    {
      get
      {
        return _ownerId_K;
      }
      set
      {
        __isset.ownerId_K = true;
        this._ownerId_K = value;
      }
    }

    public string Time
    {
      get
      {
        return _time;
      }
      set
      {
        __isset.time = true;
        this._time = value;
      }
    }

    public int Type
    {
      get
      {
        return _type;
      }
      set
      {
        __isset.type = true;
        this._type = value;
      }
    }

    public bool HaveRead
    {
      get
      {
        return _haveRead;
      }
      set
      {
        __isset.haveRead = true;
        this._haveRead = value;
      }
    }

    public List<string> Materials
    {
      get
      {
        return _materials;
      }
      set
      {
        __isset.materials = true;
        this._materials = value;
      }
    }

    public string Face
    {
      get
      {
        return _face;
      }
      set
      {
        __isset.face = true;
        this._face = value;
      }
    }

    public string BedId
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
              GetMailPlayerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              MailContent = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              NickName_K = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              OwnerId_K = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              Time = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Type = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Bool) {
              HaveRead = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                Materials = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  Materials.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              Face = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              BedId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              BuildingId = iprot.ReadString();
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
      TStruct struc = new TStruct("DMail");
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
      if (GetMailPlayerId != null && __isset.getMailPlayerId) {
        field.Name = "getMailPlayerId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GetMailPlayerId);
        oprot.WriteFieldEnd();
      }
      if (MailContent != null && __isset.mailContent) {
        field.Name = "mailContent";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(MailContent);
        oprot.WriteFieldEnd();
      }
      if (NickName_K != null && __isset.nickName_K) {
        field.Name = "nickName_K";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(NickName_K);
        oprot.WriteFieldEnd();
      }
      if (OwnerId_K != null && __isset.ownerId_K) {
        field.Name = "ownerId_K";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OwnerId_K);
        oprot.WriteFieldEnd();
      }
      if (Time != null && __isset.time) {
        field.Name = "time";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Time);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.haveRead) {
        field.Name = "haveRead";
        field.Type = TType.Bool;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HaveRead);
        oprot.WriteFieldEnd();
      }
      if (Materials != null && __isset.materials) {
        field.Name = "materials";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, Materials.Count));
          foreach (string _iter4 in Materials)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Face != null && __isset.face) {
        field.Name = "face";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Face);
        oprot.WriteFieldEnd();
      }
      if (BedId != null && __isset.bedId) {
        field.Name = "bedId";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BedId);
        oprot.WriteFieldEnd();
      }
      if (BuildingId != null && __isset.buildingId) {
        field.Name = "buildingId";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BuildingId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DMail(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",GetMailPlayerId: ");
      __sb.Append(GetMailPlayerId);
      __sb.Append(",MailContent: ");
      __sb.Append(MailContent);
      __sb.Append(",NickName_K: ");
      __sb.Append(NickName_K);
      __sb.Append(",OwnerId_K: ");
      __sb.Append(OwnerId_K);
      __sb.Append(",Time: ");
      __sb.Append(Time);
      __sb.Append(",Type: ");
      __sb.Append(Type);
      __sb.Append(",HaveRead: ");
      __sb.Append(HaveRead);
      __sb.Append(",Materials: ");
      __sb.Append(Materials);
      __sb.Append(",Face: ");
      __sb.Append(Face);
      __sb.Append(",BedId: ");
      __sb.Append(BedId);
      __sb.Append(",BuildingId: ");
      __sb.Append(BuildingId);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
