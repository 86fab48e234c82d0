/*
 * Wraps a string id and an ordered list of DVip records as a Thrift struct with field ids 1 and 2.
 * Setters flag fields in __isset, Write emits a field only when it is flagged and non-null, and
 * Read assigns through the setters. Each list element is read and written by DVip's own Read and
 * Write.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace com.model.thrift.game
{
  [Serializable]
  public class DVipRanking : TBase
  {
    private string _id_I;
    private List<DVip> _ranking;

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

    public List<DVip> Ranking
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


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id_I;
      public bool ranking;
    }

    /// <summary>
    /// Nothing is seeded or flagged here, so a new DVipRanking writes only the stop marker until
    /// Id_I or Ranking is assigned.
    /// </summary>
    public DVipRanking() {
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
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so a reused ranking object does not
                // accumulate entries across reads.
                Ranking = new List<DVip>();
                TList _list0 = iprot.ReadListBegin();
                for( int _i1 = 0; _i1 < _list0.Count; ++_i1)
                {
                  DVip _elem2 = null;
                  // Each element starts from DVip's constructor defaults before reading, so a
                  // field missing from one entry takes the default (for example
                  // RemainFoodWildTimes = 1) rather than a value from a neighbouring entry.
                  _elem2 = new DVip();
                  _elem2.Read(iprot);
                  Ranking.Add(_elem2);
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
      TStruct struc = new TStruct("DVipRanking");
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
      if (Ranking != null && __isset.ranking) {
        field.Name = "ranking";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header is typed Struct with the list's count. Each element then writes its full
          // struct in list order, which Read restores in the same order.
          oprot.WriteListBegin(new TList(TType.Struct, Ranking.Count));
          foreach (DVip _iter3 in Ranking)
          {
            _iter3.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("DVipRanking(");
      __sb.Append("Id_I: ");
      __sb.Append(Id_I);
      __sb.Append(",Ranking: ");
      // Ranking prints as the list's type name, not as its elements.
      __sb.Append(Ranking);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
