using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.message.thrift.@global
{
  /// <summary>
  /// Operation codes of MTaskOperation.OpType; each value must stay equal to the server's.
  /// </summary>
  public static class MTaskOperationConstants {
    public static int ACCEPT = 1;
    public static int UPDATE = 2;
    public static int COLLECT = 3;
    public static int ACCEPT_DUNGEON_TASK = 4;
    public static int GET_GMACTIVITYTASK = 5;
    public static int COLLECT_EXCHANGE = 6;
  }
  /// <summary>
  /// Task request: accepts, updates or collects a task (the reply carries the task, its award and the
  /// profile), takes a new dungeon task, fetches the server's event activities and their tasks, or
  /// redeems an exchange task (the reply also carries the consumed cost).
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MTaskOperation : TBase
  {
    private int _opType;
    private string _cityId;
    private string _taskId;
    private string _bagId;
    private com.model.thrift.game.DTask _task;
    private com.model.thrift.game.DPlayerProfile _playerProfile;
    private com.fennodex.framework.message.common.AwardWrapper _award;
    private com.fennodex.framework.message.common.AwardWrapper _consumAward;
    private List<com.model.thrift.@global.DGlobalActivity> _globalActivityList;
    private List<com.model.thrift.@global.DGlobalActivityTask> _globalActivityTaskList;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool cityId;
      public bool taskId;
      public bool bagId;
      public bool task;
      public bool playerProfile;
      public bool award;
      public bool consumAward;
      public bool globalActivityList;
      public bool globalActivityTaskList;
      public bool extension;
    }

    public MTaskOperation() {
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

    public string TaskId
    {
      get
      {
        return _taskId;
      }
      set
      {
        __isset.taskId = true;
        this._taskId = value;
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

    public com.model.thrift.game.DTask Task
    {
      get
      {
        return _task;
      }
      set
      {
        __isset.task = true;
        this._task = value;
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

    public com.fennodex.framework.message.common.AwardWrapper ConsumAward
    {
      get
      {
        return _consumAward;
      }
      set
      {
        __isset.consumAward = true;
        this._consumAward = value;
      }
    }

    public List<com.model.thrift.@global.DGlobalActivity> GlobalActivityList
    {
      get
      {
        return _globalActivityList;
      }
      set
      {
        __isset.globalActivityList = true;
        this._globalActivityList = value;
      }
    }

    public List<com.model.thrift.@global.DGlobalActivityTask> GlobalActivityTaskList
    {
      get
      {
        return _globalActivityTaskList;
      }
      set
      {
        __isset.globalActivityTaskList = true;
        this._globalActivityTaskList = value;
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
            if (field.Type == TType.String) {
              TaskId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              BagId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Task = new com.model.thrift.game.DTask();
              Task.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              PlayerProfile = new com.model.thrift.game.DPlayerProfile();
              PlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              Award = new com.fennodex.framework.message.common.AwardWrapper();
              Award.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              ConsumAward = new com.fennodex.framework.message.common.AwardWrapper();
              ConsumAward.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                GlobalActivityList = new List<com.model.thrift.@global.DGlobalActivity>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.@global.DGlobalActivity _elem3;
                  _elem3 = new com.model.thrift.@global.DGlobalActivity();
                  _elem3.Read(iprot);
                  GlobalActivityList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                GlobalActivityTaskList = new List<com.model.thrift.@global.DGlobalActivityTask>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  com.model.thrift.@global.DGlobalActivityTask _elem6;
                  _elem6 = new com.model.thrift.@global.DGlobalActivityTask();
                  _elem6.Read(iprot);
                  GlobalActivityTaskList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map7 = iprot.ReadMapBegin();
                for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
                {
                  string _key9;
                  byte[] _val10;
                  _key9 = iprot.ReadString();
                  _val10 = iprot.ReadBinary();
                  Extension[_key9] = _val10;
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
      TStruct struc = new TStruct("MTaskOperation");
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
      if (TaskId != null && __isset.taskId) {
        field.Name = "taskId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TaskId);
        oprot.WriteFieldEnd();
      }
      if (BagId != null && __isset.bagId) {
        field.Name = "bagId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BagId);
        oprot.WriteFieldEnd();
      }
      if (Task != null && __isset.task) {
        field.Name = "task";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Task.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerProfile != null && __isset.playerProfile) {
        field.Name = "playerProfile";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        PlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ConsumAward != null && __isset.consumAward) {
        field.Name = "consumAward";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        ConsumAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (GlobalActivityList != null && __isset.globalActivityList) {
        field.Name = "globalActivityList";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GlobalActivityList.Count));
          foreach (com.model.thrift.@global.DGlobalActivity _iter11 in GlobalActivityList)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GlobalActivityTaskList != null && __isset.globalActivityTaskList) {
        field.Name = "globalActivityTaskList";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GlobalActivityTaskList.Count));
          foreach (com.model.thrift.@global.DGlobalActivityTask _iter12 in GlobalActivityTaskList)
          {
            _iter12.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter13 in Extension.Keys)
          {
            oprot.WriteString(_iter13);
            oprot.WriteBinary(Extension[_iter13]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MTaskOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",CityId: ");
      __sb.Append(CityId);
      __sb.Append(",TaskId: ");
      __sb.Append(TaskId);
      __sb.Append(",BagId: ");
      __sb.Append(BagId);
      __sb.Append(",Task: ");
      __sb.Append((Task == null) ? "<null>" : Task.ToString());
      __sb.Append(",PlayerProfile: ");
      __sb.Append((PlayerProfile == null) ? "<null>" : PlayerProfile.ToString());
      __sb.Append(",Award: ");
      __sb.Append((Award == null) ? "<null>" : Award.ToString());
      __sb.Append(",ConsumAward: ");
      __sb.Append((ConsumAward == null) ? "<null>" : ConsumAward.ToString());
      __sb.Append(",GlobalActivityList: ");
      __sb.Append(GlobalActivityList);
      __sb.Append(",GlobalActivityTaskList: ");
      __sb.Append(GlobalActivityTaskList);
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
