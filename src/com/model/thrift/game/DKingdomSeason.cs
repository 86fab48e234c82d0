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
  /// The current king-season tournament: season number, current stage, state, the applied player ids and
  /// the version mark the player-data cache compares.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DKingdomSeason : TBase
  {
    private int _season;
    private string _curKingdomSeasonStage;
    private int _state;
    private List<string> _applyPlayerIdList;
    private long _mark;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool season;
      public bool curKingdomSeasonStage;
      public bool state;
      public bool applyPlayerIdList;
      public bool mark;
    }

    public DKingdomSeason() {
    }

    public int Season
    {
      get
      {
        return _season;
      }
      set
      {
        __isset.season = true;
        this._season = value;
      }
    }

    public string CurKingdomSeasonStage
    {
      get
      {
        return _curKingdomSeasonStage;
      }
      set
      {
        __isset.curKingdomSeasonStage = true;
        this._curKingdomSeasonStage = value;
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

    public List<string> ApplyPlayerIdList
    {
      get
      {
        return _applyPlayerIdList;
      }
      set
      {
        __isset.applyPlayerIdList = true;
        this._applyPlayerIdList = value;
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
            if (field.Type == TType.I32) {
              Season = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              CurKingdomSeasonStage = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              State = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                ApplyPlayerIdList = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  ApplyPlayerIdList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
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
      TStruct struc = new TStruct("DKingdomSeason");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.season) {
        field.Name = "season";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Season);
        oprot.WriteFieldEnd();
      }
      if (CurKingdomSeasonStage != null && __isset.curKingdomSeasonStage) {
        field.Name = "curKingdomSeasonStage";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(CurKingdomSeasonStage);
        oprot.WriteFieldEnd();
      }
      if (__isset.state) {
        field.Name = "state";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(State);
        oprot.WriteFieldEnd();
      }
      if (ApplyPlayerIdList != null && __isset.applyPlayerIdList) {
        field.Name = "applyPlayerIdList";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, ApplyPlayerIdList.Count));
          foreach (string _iter4 in ApplyPlayerIdList)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.mark) {
        field.Name = "mark";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Mark);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DKingdomSeason(");
      __sb.Append("Season: ");
      __sb.Append(Season);
      __sb.Append(",CurKingdomSeasonStage: ");
      __sb.Append(CurKingdomSeasonStage);
      __sb.Append(",State: ");
      __sb.Append(State);
      __sb.Append(",ApplyPlayerIdList: ");
      __sb.Append(ApplyPlayerIdList);
      __sb.Append(",Mark: ");
      __sb.Append(Mark);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
