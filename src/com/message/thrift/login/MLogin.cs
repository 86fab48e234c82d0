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
  /// Login request and reply: the operation, account, password, channel and world sent; the account id, token and channel user id returned.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MLogin : TBase
  {
    private int _opType;
    private string _account;
    private string _password;
    private string _channelId;
    private string _worldId;
    private bool _isDebug;
    private bool _isRegister;
    private string _accountId;
    private string _token;
    private string _loginChannelUid;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool account;
      public bool password;
      public bool channelId;
      public bool worldId;
      public bool isDebug;
      public bool isRegister;
      public bool accountId;
      public bool token;
      public bool loginChannelUid;
    }

    public MLogin() {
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

    public string Account
    {
      get
      {
        return _account;
      }
      set
      {
        __isset.account = true;
        this._account = value;
      }
    }

    public string Password
    {
      get
      {
        return _password;
      }
      set
      {
        __isset.password = true;
        this._password = value;
      }
    }

    public string ChannelId
    {
      get
      {
        return _channelId;
      }
      set
      {
        __isset.channelId = true;
        this._channelId = value;
      }
    }

    public string WorldId
    {
      get
      {
        return _worldId;
      }
      set
      {
        __isset.worldId = true;
        this._worldId = value;
      }
    }

    public bool IsDebug
    {
      get
      {
        return _isDebug;
      }
      set
      {
        __isset.isDebug = true;
        this._isDebug = value;
      }
    }

    public bool IsRegister
    {
      get
      {
        return _isRegister;
      }
      set
      {
        __isset.isRegister = true;
        this._isRegister = value;
      }
    }

    public string AccountId
    {
      get
      {
        return _accountId;
      }
      set
      {
        __isset.accountId = true;
        this._accountId = value;
      }
    }

    public string Token
    {
      get
      {
        return _token;
      }
      set
      {
        __isset.token = true;
        this._token = value;
      }
    }

    public string LoginChannelUid
    {
      get
      {
        return _loginChannelUid;
      }
      set
      {
        __isset.loginChannelUid = true;
        this._loginChannelUid = value;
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
              Account = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Password = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              ChannelId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              WorldId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              IsDebug = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              IsRegister = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              AccountId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.String) {
              LoginChannelUid = iprot.ReadString();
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
      TStruct struc = new TStruct("MLogin");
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
      if (Account != null && __isset.account) {
        field.Name = "account";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Account);
        oprot.WriteFieldEnd();
      }
      if (Password != null && __isset.password) {
        field.Name = "password";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Password);
        oprot.WriteFieldEnd();
      }
      if (ChannelId != null && __isset.channelId) {
        field.Name = "channelId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ChannelId);
        oprot.WriteFieldEnd();
      }
      if (WorldId != null && __isset.worldId) {
        field.Name = "worldId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WorldId);
        oprot.WriteFieldEnd();
      }
      if (__isset.isDebug) {
        field.Name = "isDebug";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsDebug);
        oprot.WriteFieldEnd();
      }
      if (__isset.isRegister) {
        field.Name = "isRegister";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(IsRegister);
        oprot.WriteFieldEnd();
      }
      if (AccountId != null && __isset.accountId) {
        field.Name = "accountId";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AccountId);
        oprot.WriteFieldEnd();
      }
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      if (LoginChannelUid != null && __isset.loginChannelUid) {
        field.Name = "loginChannelUid";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(LoginChannelUid);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MLogin(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",Account: ");
      __sb.Append(Account);
      __sb.Append(",Password: ");
      __sb.Append(Password);
      __sb.Append(",ChannelId: ");
      __sb.Append(ChannelId);
      __sb.Append(",WorldId: ");
      __sb.Append(WorldId);
      __sb.Append(",IsDebug: ");
      __sb.Append(IsDebug);
      __sb.Append(",IsRegister: ");
      __sb.Append(IsRegister);
      __sb.Append(",AccountId: ");
      __sb.Append(AccountId);
      __sb.Append(",Token: ");
      __sb.Append(Token);
      __sb.Append(",LoginChannelUid: ");
      __sb.Append(LoginChannelUid);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
