/*
 * Declares delegate signatures, byte-backed enums and small value holders, and contains no
 * executable logic. The delegates fix the parameter shapes that callbacks for notices,
 * notifications, parameter binding, field-object creation and field fetching must match. The enums
 * give named byte values to protocol version, protocol state, severity, SSL mode and date order.
 * The auto-layout structs only bundle a few values so they can travel together as one value.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;


namespace Devart.PgDac
{
  public delegate void TPgProtocolNoticeEvent(TPgErrors Errors);
  public delegate void TPgSQLNotificationEvent(String Name, Int32 PID, String Message);
  public delegate void TPgProtocolNotificationEvent(Elrevia.Delphi.AnsiString Name, Int32 PID, Elrevia.Delphi.AnsiString PayLoad);

  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void TBindParamProc(TPgSQLNet Dest, Int32 ParamNo, TPgSQLItemDesc ItemDesc);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate Devart.Dac.TSharedObject TCreateFieldObjectFunc(UInt16 DataType);
  [SuppressMessage("Microsoft.Design", "CA1030:UseEventsWhereAppropriate")]
  public delegate void TFetchFieldProc(TPgSQLNet Source, Int32 Size, IntPtr FetchBlock, Int32 RowNo, Int32 FieldNo);


  /// <summary>
  /// Each enum here is stored as a byte and numbered from zero in declaration order, so inserting
  /// or reordering a member changes the stored value of every later member.
  /// </summary>
  public enum TPgSQLFuncDataType : byte
  {
    fdtInteger,
    fdtBuffer
  }

  public enum TParsedStmtType : byte
  {
    stUnknown,
    stSelect,
    stCursor
  }

  public enum TPgSeverity: byte 
  {
    sError,
    sFatal,
    sPanic,
    sWarning,
    sNotice,
    sDebug,
    sInfo,
    sLog
  }

  public enum TProtocolVersion: byte 
  {
    pv20,
    pv30
  }

  /// <summary>
  /// TSSLMode and _TSSLMode list the same four modes in the same order, so a cast between them maps
  /// by position, for example smPrefer (2) to _smPrefer (2); the two orders must stay in step.
  /// </summary>
  public enum TSSLMode: byte 
  {
    smDisable,
    smRequire,
    smPrefer,
    smAllow
  }

  public enum TPgProtocolState: byte 
  {
    psNone,
    psError,
    psAuthenticating,
    psAuthenticated,
    psBackendParemeters,
    psIsReadyForQuery,
    psStmtPreparing,
    psStmtBinding,
    psStmtExecuting,
    psStmtFetching,
    psFunctionExecuting,
    psFunctionExecuted,
    psCopyIn
  }

  #region PgDac internal enum definitions

  /// <summary>
  /// This is a separate type from the _TSequenceMode in Devart.Odac; the two share member names and
  /// values but do not convert implicitly.
  /// </summary>
  public enum _TSequenceMode : byte
  {
    _smInsert,
    _smPost
  }

  internal enum PgDateOrder : byte
  {
    doMDY,
    doDMY,
    doYMD
  }

  public enum _TSSLMode : byte 
  {
    _smDisable,
    _smRequire,
    _smPrefer,
    _smAllow
  }
  #endregion

  #region Types used only inside of Devart.PgDac classes
  /// <summary>
  /// LayoutKind.Auto lets the runtime reorder fields, so this and the other holders below cannot be
  /// marshaled to native code. Being structs, they are copied on assignment.
  /// </summary>
  [StructLayout(LayoutKind.Auto)]
  internal struct PgRecordSetPairHolder
  {
    public Devart.Dac.TCRRecordSet SourceRecordSet;
    public Devart.Dac.TCRRecordSet DestRecordSet;
  };

  [StructLayout(LayoutKind.Auto)]
  internal struct PgRecordBufferHolder
  {
    public TPgSQLRecordSet RecordSet;
    public IntPtr RecBuf;
  };

  [StructLayout(LayoutKind.Auto)]
  internal struct PgTimeFormatInfo
  {
    public String S;
    public Int32 BaseHour;
    public Char TimeSep;
    public Char DecSep;
  };

  [StructLayout(LayoutKind.Auto)]
  internal struct PgReadState
  {
    public System.IO.MemoryStream Result;
    public Int32 Count;
    public Byte[] Buf;
    public Int32 Position;
    public Int32 Index;
  };

  [StructLayout(LayoutKind.Auto)]
  struct PgNumericValue
  {
    public Int32 Prec;
    public Byte[] Value;
    public Int32 IntDigits;
  };

  [StructLayout(LayoutKind.Auto)]
  struct PgValueHolder
  {
    public Int32 Position;
    public String Value;
  };

  [StructLayout(LayoutKind.Auto)]
  struct PgAnsiResultHolder
  {
    public Elrevia.Delphi.AnsiString Result;
  };

  [StructLayout(LayoutKind.Auto)]
  struct PgStringValueHolder
  {
    public String Value;
    public Int32 Position;
  };

  [StructLayout(LayoutKind.Auto)]
  struct PgParamDescsHolder
  {
    public Devart.Dac.TParamDescs Params;
  };

  [StructLayout(LayoutKind.Auto)]
  struct PgNetSourceHolder
  {
    public TPgSQLNet Source;
  };

  [StructLayout(LayoutKind.Auto)]
  struct PgNetDestHolder
  {
    public TPgSQLNet Dest;
  };

  [StructLayout(LayoutKind.Auto)]
  struct PgConnectionHolder
  {
    public TPgSQLConnection Connection;
  };

  [StructLayout(LayoutKind.Auto)]
  struct PgFormatScanState
  {
    public String Format;
    public Char Starter;
    public Int32 Count;
    public Int32 CurrPos;
  };

  [StructLayout(LayoutKind.Auto)]
  struct PgDateTimeUsage
  {
    public Boolean TimeUsed;
    public Boolean DateUsed;
  };

  /// <summary>
  /// Date and time parts each carry their own decoded flag, so a value may hold either part or
  /// both; sb is a reference, so copies of this struct share one builder.
  /// </summary>
  [StructLayout(LayoutKind.Auto)]
  struct PgDateTimeDecodeState
  {
    public Boolean DateDecoded;
    public Int32 Days;
    public Int32 Year;
    public Int32 Month;
    public Int32 Day;
    public Boolean TimeDecoded;
    public Int64 Ticks;
    public Int32 Hour;
    public Int32 Min;
    public Int32 Sec;
    public Int32 McSec;
    public System.Text.StringBuilder sb;
    public Int32 AppendLevel;
  };

  #endregion
}
