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
  /// Final king-season ranking: the season number and the ordered list of player ids.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class DKingSeasonRanking : TBase
  {
    private int _season;
    private List<string> _ranking;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool season;
      public bool ranking;
    }

    public DKingSeasonRanking() {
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

    public List<string> Ranking
    {
      get
      {
        return _ranking;
      }
      set
      {
        __isset.ranking = true;
        this._ranking = value;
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
            if (field.Type == TType.List) {
              {
                Ranking = new List<string>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  Ranking.Add(_elem3);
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
      TStruct struc = new TStruct("DKingSeasonRanking");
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
      if (Ranking != null && __isset.ranking) {
        field.Name = "ranking";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.String, Ranking.Count));
          foreach (string _iter4 in Ranking)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DKingSeasonRanking(");
      __sb.Append("Season: ");
      __sb.Append(Season);
      __sb.Append(",Ranking: ");
      __sb.Append(Ranking);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
