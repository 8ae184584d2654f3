using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.Dac
{
    /// <summary>One parameter of a monitored statement, as text.</summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TMsgSQLParam
    {
        public string Name;
        public string DataType;
        public string ParamType;
        public string Value;
    }

    /// <summary>The data of one event sent to the DB monitor.</summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TMonitorEvent
    {
        public uint EventID;
        public int EventType;
        public uint ObjectID;
        public string ObjectName;
        public int ObjectType;
        public string ObjectTypeName;
        public uint ParentID;
        public string ParentName;
        public int ParentType;
        public string ParentTypeName;
        public string Description;
        public string SQL;
        public TMsgSQLParam[] Params;
        public bool Failed;
        public string ErrorText;
        public int RowsAffected;
        public string[] CallStack;
    }

    /// <summary>The state QuickOpen changes and Restore puts back.</summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TQuickOpenInfo
    {
        public bool OldActive;
        public bool OldDebug;
        public bool OldFetchAll;
        public int OldFetchRows;
    }

    /// <summary>The key fields and the data fields an update statement is built from.</summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TKeyAndDataFields
    {
        public TCRFieldDesc[] KeyFieldDescs;
        public TCRFieldDesc[] DataFieldDescs;
    }

    /// <summary>An entry of a connection's operation stack, used to decide on failover.</summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TFailOverOperation
    {
        public TConnLostCause Operation;
        public bool AllowFailOver;
    }

    /// <summary>
    /// A local master/detail link: the detail field and the master value converted to its type
    /// (Buffer, of value type BufferType; a zero Buffer stands for null).
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    public struct TLocalMDLink
    {
        public TFieldDesc FieldDesc;
        public IntPtr Buffer;
        public int BufferType;
        public bool NativeBuffer;
    }

    /// <summary>Working state of copying master values into a new detail record.</summary>
    [StructLayout(LayoutKind.Auto)]
    public struct MasterDetailLink
    {
        public TDataSet DataSet;
        public TField MasterField;
        public TField DetailField;
    }

    /// <summary>The status of a Windows service (SERVICE_STATUS).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct ServiceStatusRecord
    {
        public uint dwServiceType;
        public uint dwCurrentState;
        public uint dwControlsAccepted;
        public uint dwWin32ExitCode;
        public uint dwServiceSpecificExitCode;
        public uint dwCheckPoint;
        public uint dwWaitHint;
    }

    /// <summary>Options of a distributed transaction (XACTOPT).</summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct CRXACTOPT
    {
        public uint ulTimeout;
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 40)]
        public byte[] szDescription;
    }

    /// <summary>Information on a distributed transaction (XACTTRANSINFO).</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct CRXACTTRANSINFO
    {
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        public byte[] uow;
        public int isoLevel;
        public uint isoFlags;
        public uint grfTCSupported;
        public uint grfRMSupported;
        public uint grfTCSupportedRetaining;
        public uint grfRMSupportedRetaining;
    }

    /// <summary>The kind of statement an update command was parsed as.</summary>
    public enum TParsedSQLType : byte
    {
        psInsert,
        psInsertReturning
    }

    public delegate void TUpdateErrorEvent(TDataSet DataSet, EDatabaseError E, TUpdateKind UpdateKind, ref TUpdateAction UpdateAction);

    public delegate void TUpdateRecordEvent(TDataSet DataSet, TUpdateKind UpdateKind, ref TUpdateAction UpdateAction);

    public delegate void TUpdateExecuteEvent(TDataSet Sender, TStatementTypes StatementTypes, TDAParams Params);

    public delegate void TBeforeFetchEvent(TCustomDADataSet DataSet, ref bool Cancel);

    public delegate void TAfterFetchEvent(TCustomDADataSet DataSet);

    public delegate void TAlerterErrorEvent(TDAAlerter Sender, Exception E);

    public delegate void TAlerterEventEvent(TDAAlerter Sender, string EventName, string Message);

    /// <summary>Field types of the metadata tables, with the codes of the MemData unit's dt* constants.</summary>
    public enum TDBDataType : byte
    {
        dtString = 1,
        dtInt32 = 4,
        dtVariant = 19,
    }

    /// <summary>Shows the connect form of a connect dialog; true when the user confirmed it.</summary>
    public delegate bool TShowConnectFormProc(TCustomConnectDialog ConnectDialog);

    /// <summary>Shows the debug form with the SQL a monitor reports.</summary>
    public delegate void TShowDebugFormProc(TCustomDASQLMonitor.MonitorFactory DASQLMonitorClass, System.ComponentModel.Component Component, string SQL, TDAParams Params, string Caption);
}
