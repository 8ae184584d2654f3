/*
 * Exposes the result set's state as properties hidden from design-time property browsers, plus two
 * object-model helpers. Most getters return a backing field directly. GCHandleData and RowCount
 * call methods that create a handle for the current row buffer or choose between the buffered and
 * streamed row counts.
 */
using Elrevia.Delphi;
using System;


///////////////////////////////////////////////////////////////////////////////
//
//  Devart.MyDac.MySqlResultSetUni
//
///////////////////////////////////////////////////////////////////////////////
namespace Devart.MyDac {

[TUnitName("Devart.MyDac.MySqlResultSetUni")]
public partial class TMySqlResultSet 
{
  [System.ComponentModel.BrowsableAttribute(false)]
  public IntPtr GCHandleData
  {
    // The handle is created on first read and reused until the next row is fetched. Throws
    // InvalidOperationException when no row buffer is held.
    get {
      var _ = GetGCHandleData();
      return _;
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public TMySqlSession Session
  {
    get {
      var _ = fsession;
      return _;
    }
    set {
      fsession = value;
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public int RowCount
  {
    get {
      var _ = GetRowCount();
      return _;
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public int FieldCount
  {
    get {
      var _ = ffieldCount;
      return _;
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public TMySqlFieldInfo[] Fields
  {
    get {
      var _ = ffields;
      return _;
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public Boolean Eof
  {
    get {
      var _ = feof;
      return _;
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public TMySqlBinds ResultBind
  {
    get {
      var _ = fresultBind;
      return _;
    }
    // The setter frees the previous bind, so the result set owns whatever is assigned here.
    set {
      SetresultBind(value);
    }
  }

  [System.ComponentModel.BrowsableAttribute(false)]
  public TMySqlBinds Bind
  {
    get {
      var _ = FBind;
      return _;
    }
    // Unlike ResultBind, replacing Bind does not free the old object; Clear and Dispose free
    // whatever is current.
    set {
      FBind = value;
    }
  }


  public void Free() {
    TObjectHelper.Free(this);
  }

  [return: TAliasType(typeof(ClassReference))]
  public ClassReference ClassType() {
    var result = TObjectHelper.ClassType(this);
    return result;
  }
};

} // Devart.MyDac
