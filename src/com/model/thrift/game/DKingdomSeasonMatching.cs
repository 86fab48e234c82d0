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
  /// One king-season match: the paired player ids, names and points, its schedule stage and the winner id.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DKingdomSeasonMatching : TBase
  {
    private List<string> _playeridList;
    private List<string> _playerNameList;
    private List<int> _pointList;
    private string _winnerId;
    private string _schedule_K;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool playeridList;
      public bool playerNameList;
      public bool pointList;
      public bool winnerId;
      public bool schedule_K;
    }

    public DKingdomSeasonMatching() {
    }

    public List<string> PlayeridList
    {
      get
      {
        return _playeridList;
      }
      set
      {
        __isset.playeridList = true;
        this._playeridList = value;
      }
    }

    public List<string> PlayerNameList
    {
      get
      {
        return _playerNameList;
      }
      set
      {
        __isset.playerNameList = true;
        this._playerNameList = value;
      }
    }

    public List<int> PointList
    {
      get
      {
        return _pointList;
      }
      set
      {
        __isset.pointList = true;
        this._pointList = value;
      }
    }

    public string WinnerId
    {
      get
      {
        return _winnerId;
      }
      set
      {
        __isset.winnerId = true;
        this._winnerId = value;
      }
    }

    public string Schedule_K
    {
      get
      {
        return _schedule_K;
      }
      set
      {
        __isset.schedule_K = true;
        this._schedule_K = value;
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
                PlayeridList = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  PlayeridList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                PlayerNameList = new List<string>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  string _elem6;
                  _elem6 = iprot.ReadString();
                  PlayerNameList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                PointList = new List<int>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  int _elem9;
                  _elem9 = iprot.ReadI32();
                  PointList.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              WinnerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Schedule_K = iprot.ReadString();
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
      TStruct struc = new TStruct("DKingdomSeasonMatching");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (PlayeridList != null && __isset.playeridList) {
        field.Name = "playeridList";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, PlayeridList.Count));
          foreach (string _iter10 in PlayeridList)
          {
            oprot.WriteString(_iter10);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PlayerNameList != null && __isset.playerNameList) {
        field.Name = "playerNameList";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, PlayerNameList.Count));
          foreach (string _iter11 in PlayerNameList)
          {
            oprot.WriteString(_iter11);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PointList != null && __isset.pointList) {
        field.Name = "pointList";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, PointList.Count));
          foreach (int _iter12 in PointList)
          {
            oprot.WriteI32(_iter12);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (WinnerId != null && __isset.winnerId) {
        field.Name = "winnerId";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WinnerId);
        oprot.WriteFieldEnd();
      }
      if (Schedule_K != null && __isset.schedule_K) {
        field.Name = "schedule_K";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Schedule_K);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DKingdomSeasonMatching(");
      __sb.Append("PlayeridList: ");
      __sb.Append(PlayeridList);
      __sb.Append(",PlayerNameList: ");
      __sb.Append(PlayerNameList);
      __sb.Append(",PointList: ");
      __sb.Append(PointList);
      __sb.Append(",WinnerId: ");
      __sb.Append(WinnerId);
      __sb.Append(",Schedule_K: ");
      __sb.Append(Schedule_K);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
