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
  /// A player's progress on one world level: spec id, stars, challenge/finish counts, lock state and chest count.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DLevel : TBase
  {
    private string _id_I;
    private string _refId;
    private int _star;
    private int _challengeTimes;
    private int _finishTimes;
    private int _lockState;
    private int _levelResetTimes;
    private int _chestNum;
    private long _mark;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool refId;
      public bool star;
      public bool challengeTimes;
      public bool finishTimes;
      public bool lockState;
      public bool levelResetTimes;
      public bool chestNum;
      public bool mark;
    }

    public DLevel() {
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

    public int Star
    {
      get
      {
        return _star;
      }
      set
      {
        __isset.star = true;
        this._star = value;
      }
    }

    public int ChallengeTimes
    {
      get
      {
        return _challengeTimes;
      }
      set
      {
        __isset.challengeTimes = true;
        this._challengeTimes = value;
      }
    }

    public int FinishTimes
    {
      get
      {
        return _finishTimes;
      }
      set
      {
        __isset.finishTimes = true;
        this._finishTimes = value;
      }
    }

    public int LockState
    {
      get
      {
        return _lockState;
      }
      set
      {
        __isset.lockState = true;
        this._lockState = value;
      }
    }

    public int LevelResetTimes
    {
      get
      {
        return _levelResetTimes;
      }
      set
      {
        __isset.levelResetTimes = true;
        this._levelResetTimes = value;
      }
    }

    public int ChestNum
    {
      get
      {
        return _chestNum;
      }
      set
      {
        __isset.chestNum = true;
        this._chestNum = value;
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
              Star = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              ChallengeTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              FinishTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              LockState = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              LevelResetTimes = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              ChestNum = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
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
      TStruct struc = new TStruct("DLevel");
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
      if (__isset.star) {
        field.Name = "star";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Star);
        oprot.WriteFieldEnd();
      }
      if (__isset.challengeTimes) {
        field.Name = "challengeTimes";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChallengeTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.finishTimes) {
        field.Name = "finishTimes";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FinishTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.lockState) {
        field.Name = "lockState";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LockState);
        oprot.WriteFieldEnd();
      }
      if (__isset.levelResetTimes) {
        field.Name = "levelResetTimes";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LevelResetTimes);
        oprot.WriteFieldEnd();
      }
      if (__isset.chestNum) {
        field.Name = "chestNum";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ChestNum);
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DLevel(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",RefId: ");
      __sb.Append(RefId);
      __sb.Append(",Star: ");
      __sb.Append(Star);
      __sb.Append(",ChallengeTimes: ");
      __sb.Append(ChallengeTimes);
      __sb.Append(",FinishTimes: ");
      __sb.Append(FinishTimes);
      __sb.Append(",LockState: ");
      __sb.Append(LockState);
      __sb.Append(",LevelResetTimes: ");
      __sb.Append(LevelResetTimes);
      __sb.Append(",ChestNum: ");
      __sb.Append(ChestNum);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
