/*
 * Holds the connection settings this layer adds to TCRConnectionParameters: database, port,
 * timeout, charset, protocol switches, SSL cipher and file settings, and a list of embedded-server
 * parameters. Values arrive by index through SetProp, are copied between instances by AssignTo,
 * compared by Equals and turned into text by ConnectParamsToString. Each override handles its own
 * fields and hands the rest to the base class. The EmbParams list is created in the constructor,
 * owned by the instance and freed in Dispose, so callers fill it by copying and never replace the
 * reference.
 */
using System;
using System.ComponentModel;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Windows.Forms;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.Dac;
using Elrevia.Delphi;

namespace Devart.MyDac
{
public partial class TMyConnectionParameters : TCRConnectionParameters
{
  public string Database;
  public int Port;
  public int ConnectionTimeout;
  public bool Compress;
  public bool UseUnicode;
  public string Charset;
  public TMyProtocol Protocol;
  public bool Embedded;
  public bool Direct;
  public string SSL_Cipher;
  public string SSL_CA;
  public string SSL_Key;
  public string SSL_Cert;
  /// <summary>
  /// The reference is not replaced after construction because the setter copies into the list, so
  /// this stays the object that Dispose frees.
  /// </summary>
  protected internal TStrings FEmbParams;

  protected internal void SetEmbParams(TStrings Value)
  {
    FEmbParams.Assign(Value);
  }

  /// <summary>
  /// Fields are copied one by one only when Dest is of this type, while base.AssignTo runs in every
  /// case so the inherited fields are copied too. EmbParams goes through Assign, so the two objects
  /// never share one list.
  /// </summary>
  protected internal override void AssignTo(MarshalByRefObject Dest)
  {
    if (Dest is TMyConnectionParameters)
    {
      (Dest as TMyConnectionParameters).Database = Database;
      (Dest as TMyConnectionParameters).Port = Port;
      (Dest as TMyConnectionParameters).ConnectionTimeout = ConnectionTimeout;
      (Dest as TMyConnectionParameters).Compress = Compress;
      (Dest as TMyConnectionParameters).UseUnicode = UseUnicode;
      (Dest as TMyConnectionParameters).Charset = Charset;
      (Dest as TMyConnectionParameters).Protocol = Protocol;
      (Dest as TMyConnectionParameters).Embedded = Embedded;
      (Dest as TMyConnectionParameters).Direct = Direct;
      (Dest as TMyConnectionParameters).SSL_Cipher = SSL_Cipher;
      (Dest as TMyConnectionParameters).SSL_CA = SSL_CA;
      (Dest as TMyConnectionParameters).SSL_Key = SSL_Key;
      (Dest as TMyConnectionParameters).SSL_Cert = SSL_Cert;
      (Dest as TMyConnectionParameters).EmbParams.Assign(EmbParams);
    }
    base.AssignTo(Dest);
  }

  /// <summary>
  /// Appends the port and the database to the base text, each ending in a carriage return. With
  /// Port 3306 and Database "shop" the added part is "Port=3306\rDatabase=shop\r".
  /// </summary>
  protected internal override string  ConnectParamsToString()
  {
    string Result;
    Result = base.ConnectParamsToString() + 
      CRFunctions._Format("Port=%d\r" + 
      "Database=%s\r", new object[]{Port, 
      Database});
    return Result;
  }

  [System.ComponentModel.Browsable(false)]
  public TStrings EmbParams
  {
    get {
      TStrings Result;
      Result = FEmbParams;
      return Result;
    }
    set {
      SetEmbParams(value);
    }
  }

  public TMyConnectionParameters()
  {
    FEmbParams = new TStringList();
  }

  /// <summary>
  /// The Disposed_ flag makes a second call do nothing, so the list is not freed twice. The list is
  /// freed before base.Dispose runs.
  /// </summary>
  public override void Dispose()
  {
    if (!Disposed_)
    {
      FEmbParams.Free();
      base.Dispose();
      Disposed_ = true;
    }
  }

  /// <summary>
  /// Treats null and "" as the same value, so a Charset of null equals a Charset of "".
  /// </summary>
  private static bool SameStr(string S1, string S2)
  {
    return (S1 == null ? "" : S1) == (S2 == null ? "" : S2);
  }

  /// <summary>
  /// Starts from the base comparison and adds checks only when that passed and Obj is of this type.
  /// Database is compared without regard to case, so "Shop" equals "shop", while the other strings
  /// must match exactly.
  /// </summary>
  public override bool  Equals(TCRConnectionParameters Obj)
  {
    bool Result;
    TMyConnectionParameters Params;
    
    Result = base.Equals(Obj);
    
    if (Result && Obj is TMyConnectionParameters)
    {
      Params = Obj as TMyConnectionParameters;
      Result = SysUtils.AnsiCompareText(Params.Database, Database) == 0 &&
        Params.Port == Port &&
        Params.ConnectionTimeout == ConnectionTimeout &&
        Params.Compress == Compress &&
        Params.UseUnicode == UseUnicode &&
        SameStr(Params.Charset, Charset) &&
        Params.Protocol == Protocol &&
        Params.Embedded == Embedded &&
        Params.Direct == Direct;
      // SSL settings count only under mpSSL. Under any other protocol, two objects that differ
      // only in SSL_Key are equal.
      if (Result && Protocol == TMyProtocol.mpSSL)
        Result = SameStr(Params.SSL_Cipher, SSL_Cipher) &&
        SameStr(Params.SSL_CA, SSL_CA) &&
        SameStr(Params.SSL_Key, SSL_Key) &&
        SameStr(Params.SSL_Cert, SSL_Cert);
    }
    return Result;
  }

  /// <summary>
  /// Converts Value to the field's type, chosen by property index, and returns true. Any index not
  /// handled here goes to base.SetProp, and its result is returned.
  /// </summary>
  public override bool  SetProp(int Prop, [Variant] object Value)
  {
    bool Result = true;
    MyPropIndex prop = (MyPropIndex)(Prop);
    switch (prop)
    {
      case MyPropIndex.EmbParams: 
      // Trimming first removes whitespace, blank lines included, at both ends of the text before
      // the text is split into list lines.
      FEmbParams.Text = SysUtils.Trim(Convert.ToString(Value)); 
      break;
      case MyPropIndex.Database: 
      Database = Convert.ToString(Value); 
      break;
      case MyPropIndex.Port: 
      Port = Convert.ToInt32(Value); 
      break;
      case MyPropIndex.Compress: 
      Compress = Convert.ToBoolean(Value); 
      break;
      case MyPropIndex.SSL_Cipher: 
      SSL_Cipher = Convert.ToString(Value); 
      break;
      case MyPropIndex.SSL_CA: 
      SSL_CA = Convert.ToString(Value); 
      break;
      case MyPropIndex.SSL_Key: 
      SSL_Key = Convert.ToString(Value); 
      break;
      case MyPropIndex.SSL_Cert: 
      SSL_Cert = Convert.ToString(Value); 
      break;
      case MyPropIndex.ConnectionTimeout: 
      ConnectionTimeout = Convert.ToInt32(Value); 
      break;
      case MyPropIndex.Protocol: 
      // Unlike the other cases this is a direct cast, so Value must hold a TMyProtocol or its
      // underlying integer type. A string or other type throws InvalidCastException.
      Protocol = (TMyProtocol)Value; 
      break;
      case MyPropIndex.UseUnicode: 
      UseUnicode = Convert.ToBoolean(Value); 
      break;
      case MyPropIndex.Embedded: 
      Embedded = Convert.ToBoolean(Value); 
      break;
      case MyPropIndex.Direct: 
      Direct = Convert.ToBoolean(Value); 
      break;
      case MyPropIndex.Charset: 
      Charset = Convert.ToString(Value);
      break;
      default: 
      Result = base.SetProp(Prop, Value);
      break;
    }
    return Result;
  }

  [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
  public partial class ConnectionParametersFactory : TCRConnectionParameters.ConnectionParametersMetaclass
  {
    public static ConnectionParametersFactory Instance;
    public ConnectionParametersFactory() 
    { 
      FInstanceTypeHandle = typeof(TMyConnectionParameters).TypeHandle;
      // Links this factory to the base metaclass's Prototype, which makes it the parent in the
      // class-reference chain.
      FClassParent = TCRConnectionParameters.ConnectionParametersMetaclass.Prototype;
    }

    static ConnectionParametersFactory() {
      Instance = new TMyConnectionParameters.ConnectionParametersFactory();
    }

    public override Object CreateInstance()
    {
      Object Result;
      Result = new TMyConnectionParameters();
      return Result;
    }
  }
}
}
