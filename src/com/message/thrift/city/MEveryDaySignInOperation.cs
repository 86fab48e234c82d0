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
  /// Operation codes of MEveryDaySignInOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MEveryDaySignInOperationConstants {
    public static int EVERYDAY_SIGNIN = 1;
    public static int SEVENDAY_SIGNIN = 2;
    public static int MAX_DAY = 3;
  }
  /// <summary>
  /// Sign-in rewards: claims the daily reward of a day or a seven-day reward for the city, giving back
  /// the city, the ruler profile and the award; or asks for the maximum day and the current sign-in day
  /// and month.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MEveryDaySignInOperation : TBase
  {
    private int _opType;
    private string _cityId;
    private int _signInDay;
    private int _maxDay;
    private int _signInMonth;
    private com.model.thrift.game.DCity _cityProfile;
    private com.model.thrift.game.DPlayerProfile _playerProfile;
    private com.fennodex.framework.message.common.AwardWrapper _award;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool cityId;
      public bool signInDay;
      public bool maxDay;
      public bool signInMonth;
      public bool cityProfile;
      public bool playerProfile;
      public bool award;
      public bool extension;
    }

    public MEveryDaySignInOperation() {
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

    public string CityId
    {
      get
      {
        return _cityId;
      }
      set
      {
        __isset.cityId = true;
        this._cityId = value;
      }
    }

    public int SignInDay
    {
      get
      {
        return _signInDay;
      }
      set
      {
        __isset.signInDay = true;
        this._signInDay = value;
      }
    }

    public int MaxDay
    {
      get
      {
        return _maxDay;
      }
      set
      {
        __isset.maxDay = true;
        this._maxDay = value;
      }
    }

    public int SignInMonth
    {
      get
      {
        return _signInMonth;
      }
      set
      {
        __isset.signInMonth = true;
        this._signInMonth = value;
      }
    }

    public com.model.thrift.game.DCity CityProfile
    {
      get
      {
        return _cityProfile;
      }
      set
      {
        __isset.cityProfile = true;
        this._cityProfile = value;
      }
    }

    public com.model.thrift.game.DPlayerProfile PlayerProfile
    {
      get
      {
        return _playerProfile;
      }
      set
      {
        __isset.playerProfile = true;
        this._playerProfile = value;
      }
    }

    public com.fennodex.framework.message.common.AwardWrapper Award
    {
      get
      {
        return _award;
      }
      set
      {
        __isset.award = true;
        this._award = value;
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
              CityId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              SignInDay = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              MaxDay = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              SignInMonth = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              CityProfile = new com.model.thrift.game.DCity();
              CityProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              PlayerProfile = new com.model.thrift.game.DPlayerProfile();
              PlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              Award = new com.fennodex.framework.message.common.AwardWrapper();
              Award.Read(iprot);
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
      TStruct struc = new TStruct("MEveryDaySignInOperation");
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
      if (CityId != null && __isset.cityId) {
        field.Name = "cityId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CityId);
        oprot.WriteFieldEnd();
      }
      if (__isset.signInDay) {
        field.Name = "signInDay";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SignInDay);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxDay) {
        field.Name = "maxDay";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaxDay);
        oprot.WriteFieldEnd();
      }
      if (__isset.signInMonth) {
        field.Name = "signInMonth";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SignInMonth);
        oprot.WriteFieldEnd();
      }
      if (CityProfile != null && __isset.cityProfile) {
        field.Name = "cityProfile";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        CityProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerProfile != null && __isset.playerProfile) {
        field.Name = "playerProfile";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        PlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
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
      StringBuilder __sb = new StringBuilder("MEveryDaySignInOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",CityId: ");
      __sb.Append(CityId);
      __sb.Append(",SignInDay: ");
      __sb.Append(SignInDay);
      __sb.Append(",MaxDay: ");
      __sb.Append(MaxDay);
      __sb.Append(",SignInMonth: ");
      __sb.Append(SignInMonth);
      __sb.Append(",CityProfile: ");
      __sb.Append((CityProfile == null) ? "<null>" : CityProfile.ToString());
      __sb.Append(",PlayerProfile: ");
      __sb.Append((PlayerProfile == null) ? "<null>" : PlayerProfile.ToString());
      __sb.Append(",Award: ");
      __sb.Append((Award == null) ? "<null>" : Award.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
