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
  /// Arena operations (OpType, see MArenaOperationConstants): rivals, the defending team, a fight's
  /// start and result, and challenge attempts; the reply carries the player's own arena record and
  /// the rival lists.
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class MArenaOperation : TBase
  {
    private int _opType;
    private com.model.thrift.game.DArena _reArena;
    private List<com.model.thrift.game.DHero> _heroList;
    private List<com.model.thrift.game.DArena> _reArenaList;
    private List<com.model.thrift.game.DArena> _tenArenaList;
    private List<com.model.thrift.game.DKingdom> _enemyKingList;
    private com.model.thrift.game.DPlayerProfile _resPlayerProfile;
    private Dictionary<string, byte[]> _extension;

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool opType;
      public bool reArena;
      public bool heroList;
      public bool reArenaList;
      public bool tenArenaList;
      public bool enemyKingList;
      public bool resPlayerProfile;
      public bool extension;
    }

    public MArenaOperation() {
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

    public com.model.thrift.game.DArena ReArena
    {
      get
      {
        return _reArena;
      }
      set
      {
        __isset.reArena = true;
        this._reArena = value;
      }
    }

    public List<com.model.thrift.game.DHero> HeroList
    {
      get
      {
        return _heroList;
      }
      set
      {
        __isset.heroList = true;
        this._heroList = value;
      }
    }

    public List<com.model.thrift.game.DArena> ReArenaList
    {
      get
      {
        return _reArenaList;
      }
      set
      {
        __isset.reArenaList = true;
        this._reArenaList = value;
      }
    }

    public List<com.model.thrift.game.DArena> TenArenaList
    {
      get
      {
        return _tenArenaList;
      }
      set
      {
        __isset.tenArenaList = true;
        this._tenArenaList = value;
      }
    }

    public List<com.model.thrift.game.DKingdom> EnemyKingList
    {
      get
      {
        return _enemyKingList;
      }
      set
      {
        __isset.enemyKingList = true;
        this._enemyKingList = value;
      }
    }

    public com.model.thrift.game.DPlayerProfile ResPlayerProfile
    {
      get
      {
        return _resPlayerProfile;
      }
      set
      {
        __isset.resPlayerProfile = true;
        this._resPlayerProfile = value;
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
            if (field.Type == TType.Struct) {
              ReArena = new com.model.thrift.game.DArena();
              ReArena.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                HeroList = new List<com.model.thrift.game.DHero>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  com.model.thrift.game.DHero _elem3;
                  _elem3 = new com.model.thrift.game.DHero();
                  _elem3.Read(iprot);
                  HeroList.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                ReArenaList = new List<com.model.thrift.game.DArena>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  com.model.thrift.game.DArena _elem6;
                  _elem6 = new com.model.thrift.game.DArena();
                  _elem6.Read(iprot);
                  ReArenaList.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                TenArenaList = new List<com.model.thrift.game.DArena>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  com.model.thrift.game.DArena _elem9;
                  _elem9 = new com.model.thrift.game.DArena();
                  _elem9.Read(iprot);
                  TenArenaList.Add(_elem9);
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
                EnemyKingList = new List<com.model.thrift.game.DKingdom>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  com.model.thrift.game.DKingdom _elem12;
                  _elem12 = new com.model.thrift.game.DKingdom();
                  _elem12.Read(iprot);
                  EnemyKingList.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ResPlayerProfile = new com.model.thrift.game.DPlayerProfile();
              ResPlayerProfile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 1000:
            if (field.Type == TType.Map) {
              {
                Extension = new Dictionary<string, byte[]>();
                TMap _map13 = iprot.ReadMapBegin();
                for( int _i14 = 0; _i14 < _map13.Count; ++_i14)
                {
                  string _key15;
                  byte[] _val16;
                  _key15 = iprot.ReadString();
                  _val16 = iprot.ReadBinary();
                  Extension[_key15] = _val16;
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
      TStruct struc = new TStruct("MArenaOperation");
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
      if (ReArena != null && __isset.reArena) {
        field.Name = "reArena";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ReArena.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (HeroList != null && __isset.heroList) {
        field.Name = "heroList";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, HeroList.Count));
          foreach (com.model.thrift.game.DHero _iter17 in HeroList)
          {
            _iter17.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ReArenaList != null && __isset.reArenaList) {
        field.Name = "reArenaList";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ReArenaList.Count));
          foreach (com.model.thrift.game.DArena _iter18 in ReArenaList)
          {
            _iter18.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TenArenaList != null && __isset.tenArenaList) {
        field.Name = "tenArenaList";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TenArenaList.Count));
          foreach (com.model.thrift.game.DArena _iter19 in TenArenaList)
          {
            _iter19.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EnemyKingList != null && __isset.enemyKingList) {
        field.Name = "enemyKingList";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, EnemyKingList.Count));
          foreach (com.model.thrift.game.DKingdom _iter20 in EnemyKingList)
          {
            _iter20.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ResPlayerProfile != null && __isset.resPlayerProfile) {
        field.Name = "resPlayerProfile";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ResPlayerProfile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Extension != null && __isset.extension) {
        field.Name = "extension";
        field.Type = TType.Map;
        field.ID = 1000;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.String, TType.String, Extension.Count));
          foreach (string _iter21 in Extension.Keys)
          {
            oprot.WriteString(_iter21);
            oprot.WriteBinary(Extension[_iter21]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("MArenaOperation(");
      __sb.Append("OpType: ");
      __sb.Append(OpType);
      __sb.Append(",ReArena: ");
      __sb.Append((ReArena == null) ? "<null>" : ReArena.ToString());
      __sb.Append(",HeroList: ");
      __sb.Append(HeroList);
      __sb.Append(",ReArenaList: ");
      __sb.Append(ReArenaList);
      __sb.Append(",TenArenaList: ");
      __sb.Append(TenArenaList);
      __sb.Append(",EnemyKingList: ");
      __sb.Append(EnemyKingList);
      __sb.Append(",ResPlayerProfile: ");
      __sb.Append((ResPlayerProfile == null) ? "<null>" : ResPlayerProfile.ToString());
      __sb.Append(",Extension: ");
      __sb.Append(Extension);
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
