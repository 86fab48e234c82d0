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
  /// A building in the city: its spec id, position, state, buffs, open beds and the heroes staying in it.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DBuilding : TBase
  {
    private string _id_I;
    private string _refId;
    private int _position;
    private int _state;
    private List<int> _buffList;
    private List<int> _openList;
    private Dictionary<int, string> _stayHero;
    private long _upgradeTime;
    private long _mark;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool id_I;
      public bool refId;
      public bool position;
      public bool state;
      public bool buffList;
      public bool openList;
      public bool stayHero;
      public bool upgradeTime;
      public bool mark;
    }

    public DBuilding() {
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

    public int Position
    {
      get
      {
        return _position;
      }
      set
      {
        __isset.position = true;
        this._position = value;
      }
    }

    public int State
    {
      get
      {
        return _state;
      }
      set
      {
        __isset.state = true;
        this._state = value;
      }
    }

    public List<int> BuffList
    {
      get
      {
        return _buffList;
      }
      set
      {
        __isset.buffList = true;
        this._buffList = value;
      }
    }

    public List<int> OpenList
    {
      get
      {
        return _openList;
      }
      set
      {
        __isset.openList = true;
        this._openList = value;
      }
    }

    public Dictionary<int, string> StayHero
    {
      get
      {
        return _stayHero;
      }
      set
      {
        __isset.stayHero = true;
        this._stayHero = value;
      }
    }

    public long UpgradeTime
    {
      get
      {
        return _upgradeTime;
      }
      set
      {
        __isset.upgradeTime = true;
        this._upgradeTime = value;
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
              Position = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              State = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                BuffList = new List<int>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  BuffList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                OpenList = new List<int>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  int _elem6;
                  _elem6 = iprot.ReadI32();
                  OpenList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              {
                StayHero = new Dictionary<int, string>();
                TMap _map7 = iprot.ReadMapBegin();
                for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
                {
                  int _key9;
                  string _val10;
                  _key9 = iprot.ReadI32();
                  _val10 = iprot.ReadString();
                  StayHero[_key9] = _val10;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I64) {
              UpgradeTime = iprot.ReadI64();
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
      TStruct struc = new TStruct("DBuilding");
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
      if (__isset.position) {
        field.Name = "position";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Position);
        oprot.WriteFieldEnd();
      }
      if (__isset.state) {
        field.Name = "state";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(State);
        oprot.WriteFieldEnd();
      }
      if (BuffList != null && __isset.buffList) {
        field.Name = "buffList";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, BuffList.Count));
          foreach (int _iter11 in BuffList)
          {
            oprot.WriteI32(_iter11);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (OpenList != null && __isset.openList) {
        field.Name = "openList";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, OpenList.Count));
          foreach (int _iter12 in OpenList)
          {
            oprot.WriteI32(_iter12);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (StayHero != null && __isset.stayHero) {
        field.Name = "stayHero";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.String, StayHero.Count));
          foreach (int _iter13 in StayHero.Keys)
          {
            oprot.WriteI32(_iter13);
            oprot.WriteString(StayHero[_iter13]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.upgradeTime) {
        field.Name = "upgradeTime";
        field.Type = TType.I64;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(UpgradeTime);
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
      StringBuilder __sb = new StringBuilder("DBuilding(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",RefId: ");
      __sb.Append(RefId);
      __sb.Append(",Position: ");
      __sb.Append(Position);
      __sb.Append(",State: ");
      __sb.Append(State);
      __sb.Append(",BuffList: ");
      __sb.Append(BuffList);
      __sb.Append(",OpenList: ");
      __sb.Append(OpenList);
      __sb.Append(",StayHero: ");
      __sb.Append(StayHero);
      __sb.Append(",UpgradeTime: ");
      __sb.Append(UpgradeTime);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
