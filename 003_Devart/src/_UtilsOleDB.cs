/*
 * Declares the managed types for talking to OLE DB providers through COM interop. Small internal
 * structs bundle a few related fields (pointers, flags, descriptors, lists, a string builder) so
 * they can be kept or passed together as one value; they have no behaviour of their own. The
 * public interfaces bind OLE DB COM interfaces by IID. Every method is PreserveSig, so failures
 * come back as HRESULT integers rather than exceptions, and arrays, property sets and buffers
 * travel as raw IntPtr values that callers must build, read and free themselves. The interfaces
 * follow the OLE DB object chain: a data source yields sessions through IDBCreateSession, a
 * session yields commands through IDBCreateCommand, and Execute yields a rowset whose columns
 * IColumnsInfo describes and IAccessor binds.
 */
using System; 
using System . Collections . Specialized; 
using System . Globalization; 
using System . IO; 
using System . Reflection; 
using System . Runtime . InteropServices;
using System . Text;
using System . Collections;
using System . Runtime . Versioning;
using System . Diagnostics . CodeAnalysis ;
using Elrevia . Vcl ;
using System . Collections . Generic ;
using System . ComponentModel ;
using Devart . Dac ;
using System . Security ;
using System . Security . Permissions ;
using System . Runtime . CompilerServices ;
namespace Devart . Sdac   
{
   /// <summary>
   /// Auto layout lets the runtime reorder these fields, and such structs cannot be marshaled to
   /// native code. That is acceptable only while these holders stay purely managed; a struct that
   /// must cross into COM needs Sequential or Explicit layout instead.
   /// </summary>
   [StructLayout(LayoutKind.Auto)]
   internal struct RowsetUpdateState   
    {
      public bool UsedIRowsetUpdate ;
    }

   [StructLayout(LayoutKind.Auto)]
   internal struct StreamAppendState 
    {
      public TList StreamList ;
      public bool IsAppend ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct FetchBlockInfo 
    {
      public IntPtr pRec ;
      public int FetchBlockOffset ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct NumericValueInfo 
   {
		public int SignificantBytes ;
      public DB_NUMERIC Value ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct ParamCountState 
    {
      public int ParamCnt ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct ParamBindingInfo 
    {
      public TOLEDBParamDesc ParamDesc ;
      public bool ValueAvaliable ;
      public TOLEDBConnection Connection ;
      public bool IsWide ;
      public int Ordinal ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct ObjectNameHolder 
    {
      public string Name ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct ParamsMetaState 
   {
      public TOLEDBRecordSet ParamsMetaInfo ;
      public bool MasterDatabase ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct AsyncCompletionState 
   {
      public bool AsynchComplete ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct UnknownHolder 
    {
      public Object IUnk ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct FieldFlagsInfo 
    {
      public UInt32 dwFlags ;
      public TOLEDBFieldDesc Field ;
      public bool IsAutoIncrement ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct ColumnsBufferInfo 
    {
      public TOLEDBRecordSet ColumnsMetaInfo ;
      public IntPtr RecBuf ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct FetchBackState 
   {
      public bool FetchBack ;
      public bool  OldFetchFromBookmark ;
   }
   
   [StructLayout(LayoutKind.Auto)]
   internal struct RowFetchInfo 
    {
      public IntPtr pRec ;
      public UInt32 Row ;
      public int FetchBlockOffset ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct ActualCursorInfo 
   {
      public TMSCursorType ActualCursorType ;
      public bool ActualSCReadOnly ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct OledbPropertiesHolder 
   {
      public TOLEDBPropertiesSet OLEDBProperties ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct ServerListHolder 
    {
      public TStringList ServerList ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct ModifiedFieldsSelection 
   {
      public bool ModifiedFieldsOnly ;
      public TKeyAndDataFields KeyAndDataFields ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct KeyFieldDescsState 
  {
      public bool FillKeyFieldDescs ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct ParamUsageState 
   {
      public bool ParamUsed ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct AlterTableQueryInfo 
   {
      public string Query ;
      public int TableCount ;
      public TStringList AlterTableSQL ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct KeyDataFieldsHolder 
   {
      public TKeyAndDataFields KeyAndDataFields ;
   }

   [StructLayout(LayoutKind.Auto)]
   internal struct StringBuilderState 
    {
      public int sbOldLen ;
      public StringBuilder sb ;
    }

   
   
    
 /// <summary>
 /// Accessor handles are plain uint values that the provider owns and reference-counts. Each
 /// successful CreateAccessor or AddRefAccessor must be balanced by ReleaseAccessor, or the handle
 /// stays alive on the provider side.
 /// </summary>
 [ComImport(), Guid("0C733A8C-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAccessor  
    {
    /// <summary>
    /// PreserveSig keeps the raw HRESULT as the return value, so a negative result signals failure
    /// and the caller must check it; the runtime will not throw.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  AddRefAccessor(uint HACCESSOR, [MarshalAs(UnmanagedType.U4)] out uint pcRefCount);
    /// <summary>
    /// rgBindings points to an unmanaged array of cBindings binding structures that the caller lays
    /// out. The new handle is written back through phAccessor. rgStatus is an IntPtr so a null
    /// pointer can be passed when per-binding status is not wanted.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  CreateAccessor(uint dwAccessorFlags, uint cBindings, IntPtr rgBindings, uint cbRowSize, ref uint phAccessor,IntPtr rgStatus);
    /// <summary>
    /// The binding array returned through prgBindings is allocated by the provider, so the caller
    /// must free it after reading pcBindings entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetBindings(uint HACCESSOR, [MarshalAs(UnmanagedType.U4)] out uint pdwAccessorFlags, ref uint pcBindings, out IntPtr prgBindings);
    /// <summary>
    /// pcRefCount is an IntPtr rather than an out parameter so that IntPtr.Zero can be passed when
    /// the remaining count is not needed.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  ReleaseAccessor(uint HACCESSOR, IntPtr pcRefCount);
    }
 [ComImport(), Guid("0C733A11-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IColumnsInfo  
    {
    /// <summary>
    /// Both out pointers refer to provider-allocated memory: an array of pcColumns column-info
    /// records and one shared string buffer that the records' names point into. The buffer must
    /// stay alive until the names are copied, and both must then be freed.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetColumnInfo(ref uint pcColumns, out IntPtr prgInfo, out IntPtr ppStringsBuffer);
    /// <summary>
    /// The caller supplies both arrays as unmanaged memory; rgColumns receives one ordinal per
    /// entry of rgColumnIDs.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  MapColumnIDs(uint cColumnIDs, IntPtr rgColumnIDs, IntPtr rgColumns);
    }
 [ComImport(), Guid("0C733A10-2A1C-11CE-ADE5-00AA0044773D"),InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IColumnsRowset  
    {
    /// <summary>
    /// prgOptColumns is passed by ref as a raw pointer, so the provider-allocated array it receives
    /// has to be freed by the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetAvailableColumns(ref uint pcOptColumns, ref IntPtr prgOptColumns);
    /// <summary>
    /// The rowset describing the columns comes back as IUnknown; the caller casts it to the rowset
    /// interface it needs.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetColumnsRowset([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, uint cOptColumns, IntPtr rgOptColumns, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, uint cPropertySets, IntPtr rgPropertySets, [MarshalAs(UnmanagedType.IUnknown)] out object pColRowset);
    }
 [ComImport(), Guid("0C733A63-2A1C-11CE-ADE5-00AA0044773D"),InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommand  
    {
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  Cancel();
    /// <summary>
    /// LPStruct on the Guid passes a pointer to it, matching the native REFIID argument. pParams is
    /// a raw pointer to the parameter block and may be IntPtr.Zero when there are no parameters.
    /// pcRowsAffected and ppRowset are only meaningful when the HRESULT reports success.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  Execute([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, IntPtr pParams, [MarshalAs(UnmanagedType.I4)] out int pcRowsAffected, [MarshalAs(UnmanagedType.Interface)] out object ppRowset);
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetDBSession([In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppSession);
    }
  [ComImport(), Guid("0C733A26-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommandPrepare  
    {
     /// <summary>
     /// cExpectedRuns is the number of executions the provider may optimise for.
     /// </summary>
     [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  Prepare(uint cExpectedRuns);
     [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  Unprepare();
    }
 [ComImport(), Guid("0C733A79-2A1C-11CE-ADE5-00AA0044773D"),InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommandProperties  
    {
    /// <summary>
    /// Property sets come back in provider memory through prgPropertySets; the caller must release
    /// each set's properties and then the array itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetProperties(uint cPropertyIDSets, IntPtr rgPropertyIDSets, ref uint pcPropertySets, out PDBPropSet prgPropertySets);
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  SetProperties(uint cPropertySets, IntPtr rgPropertySets);
    }
 /// <summary>
 /// The GUID in the attribute is the identity COM QueryInterface uses for this interface; the .NET
 /// base interface plays no part in that lookup.
 /// </summary>
 [ComImport(), Guid("0C733A27-2A1C-11CE-ADE5-00AA0044773D"),InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommandText : ICommand 
    {
    /// <summary>
    /// COM interop does not place inherited members in a derived IUnknown interface's vtable. The
    /// three ICommand methods are therefore declared again, in the same order, ahead of the new
    /// ones, so that GetCommandText and SetCommandText land in the right slots. Removing or
    /// reordering these lines would make calls hit the wrong native method.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)][return: HRESULT]new int Cancel();
    [MethodImpl(MethodImplOptions.PreserveSig)][return: HRESULT]new int Execute([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, IntPtr pParams, [MarshalAs(UnmanagedType.I4)] out int pcRowsAffected, [MarshalAs(UnmanagedType.Interface)] out object ppRowset);
    [MethodImpl(MethodImplOptions.PreserveSig)][return: HRESULT]new int GetDBSession([In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppSession);
    /// <summary>
    /// ppwszCommand receives a provider-allocated Unicode string, so it is an IntPtr. The caller
    /// must copy the text out and then free it. pguidDialect is by ref because the provider may
    /// update it to the dialect actually used.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetCommandText(ref Guid pguidDialect, out IntPtr ppwszCommand);
    /// <summary>
    /// The command text is marshaled as a null-terminated UTF-16 string for the duration of the
    /// call only.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  SetCommandText([In, MarshalAs(UnmanagedType.LPStruct)] Guid rguidDialect, [In, MarshalAs(UnmanagedType.LPWStr)] string pwszCommand);
    }
 [ComImport(), Guid("0C733A64-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICommandWithParameters  
    {
    /// <summary>
    /// prgParamInfo is allocated by the provider and must be freed by the caller. ppNamesBuffer is
    /// a plain IntPtr, so a caller can either pass IntPtr.Zero or point it at storage that receives
    /// the names buffer.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetParameterInfo([MarshalAs(UnmanagedType.U4)] out uint pcParams, out IntPtr prgParamInfo, IntPtr ppNamesBuffer);
    /// <summary>
    /// rgParamOrdinals receives one ordinal per name, so the caller must size it for cParamNames
    /// entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  MapParameterNames(uint cParamNames, IntPtr rgParamNames, IntPtr rgParamOrdinals);
    /// <summary>
    /// The ordinal and bind-info arrays are both caller-built unmanaged arrays of cParams entries.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  SetParameterInfo(uint cParams, IntPtr rgParamOrdinals, IntPtr rgParamBindInfo);
    }
    
[ComImport(), Guid("0c733a95-2a1c-11ce-ade5-00aa0044773d"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDBAsynchStatus  
    {
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  Abort(uint Chapter, uint Operation);
    /// <summary>
    /// Progress, ProgressMax and AsynchPhase are updated in place. pStatusText is passed by ref as
    /// a raw pointer, so any text the provider allocates for it must be freed by the caller.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetStatus(uint Chapter, uint Operation, ref uint Progress, ref uint ProgressMax, ref uint AsynchPhase, ref IntPtr pStatusText);
    }
 [ComImport(), Guid("0C733A1D-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDBCreateCommand  
    {
    /// <summary>
    /// The command object comes back as IUnknown; it is cast to ICommandText or another command
    /// interface afterwards.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  CreateCommand([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppCommand);
    }
 [ComImport(), Guid("0C733A5D-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDBCreateSession  
    {
    /// <summary>
    /// The new session object comes back as IUnknown and is cast to session interfaces such as
    /// IDBCreateCommand or IDBSchemaRowset.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  CreateSession([In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppDBSession);
    }
 [ComImport(), Guid("0C733A7A-2A1C-11CE-ADE5-00AA0044773D"),InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDBDataSourceAdmin  
    {
    /// <summary>
    /// The property sets describe the data source to create, and the new object is returned as
    /// IUnknown for the interface named by riid.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  CreateDataSource(uint cPropertySets, IntPtr rgPropertySets, [In, MarshalAs(UnmanagedType.IUnknown)] object punkOuter, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object ppDBSession);
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  DestroyDataSource();
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetCreationProperties(uint cPropertyIDSets, IntPtr rgPropertyIDSets, IntPtr pcPropertyInfoSets, out IntPtr prgPropertyInfoSets, IntPtr ppDescBuffer);
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  ModifyDataSource(uint cPropertySets, IntPtr rgPropertySets);
    }
 [ComImport(), Guid("0C733A8B-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDBInitialize  
    {
     /// <summary>
     /// The data source's initialization properties must be set through IDBProperties before
     /// Initialize. Uninitialize returns the object to its uninitialized state, after which its
     /// properties can be changed again.
     /// </summary>
     [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  Initialize();
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  Uninitialize();
    }
 [ComImport(), Guid("2206CCB0-19C1-11D1-89E0-00C04FD7A829"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDBPromptInitialize  
    {
      /// <summary>
      /// rgSourceTypeFilter is a raw pointer to cSourceTypeFilter values, which is why the method
      /// is unsafe. DataSource is passed by ref, so an existing object can go in and the chosen or
      /// updated one comes back.
      /// </summary>
      [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
      unsafe int  PromptDataSource([In, MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, [HWND] uint hWndParent, int dwPromptOptions, uint cSourceTypeFilter, uint* rgSourceTypeFilter, [Out, MarshalAs(UnmanagedType.LPWStr)] string pszProviderFilter, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] ref Object DataSource);
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  PromptFileName([HWND] uint hWndParent, int dwPromptOptions, string pwszInitialDirectory, string pwszInitialFile, [MarshalAs(UnmanagedType.LPWStr)] ref string ppwszSelectedFile);
    }
 [ComImport(), Guid("0C733A8A-2A1C-11CE-ADE5-00AA0044773D"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDBProperties  
    {
    /// <summary>
    /// GetProperties and GetPropertyInfo hand back provider-allocated arrays, and ppDescBuffer may
    /// hold a string block referenced by the info entries. All of these must be freed after use.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetProperties(uint cPropertyIDSets, IntPtr rgPropertyIDSets, ref uint pcPropertySets, out PDBPropSet prgPropertySets);
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetPropertyInfo(uint cPropertyIDSets, IntPtr rgPropertyIDSets, ref uint pcPropertyInfoSets, out IntPtr prgPropertyInfoSets, IntPtr ppDescBuffer);
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  SetProperties(uint cPropertySets, IntPtr rgPropertySets);
    }
 [ComImport(), Guid("0c733a7b-2a1c-11ce-ade5-00aa0044773d"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDBSchemaRowset  
    {
    /// <summary>
    /// rgRestrictions points to cRestrictions values that narrow the schema rows returned. The
    /// rowset comes back as IUnknown.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetRowset([In, MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, [In, MarshalAs(UnmanagedType.LPStruct)] Guid rguidSchema, uint cRestrictions, IntPtr rgRestrictions, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, uint cPropertySets, IntPtr rgPropertySets, [MarshalAs(UnmanagedType.IUnknown)] out object ppRowset);
    /// <summary>
    /// prgSchemas receives pcSchemas GUIDs in provider memory. prgRestrictionSupport is a plain
    /// IntPtr, so IntPtr.Zero can be passed when the restriction masks are not needed.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetSchemas(out uint pcSchemas, out IntPtr prgSchemas, IntPtr prgRestrictionSupport);
    }
 [ComImport(), Guid("2206CCB1-19C1-11D1-89E0-00C04FD7A829"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IDataInitialize  
    {
    /// <summary>
    /// The data source is built from an initialization string; the returned object still has to be
    /// initialized through IDBInitialize before a session can be created.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetDataSource([In, MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, uint dwClsCtx, [In, MarshalAs(UnmanagedType.LPWStr)] string pwszInitializationString, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] out object DataSource);
    /// <summary>
    /// fIncludePassword controls whether the password property appears in the string returned in
    /// pwszInitString.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  GetInitializationString([In, MarshalAs(UnmanagedType.IUnknown)] object DataSource, bool fIncludePassword, [MarshalAs(UnmanagedType.LPWStr)] out string pwszInitString);
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  CreateDBInstance([In, MarshalAs(UnmanagedType.LPStruct)] Guid clsidProvider, [In, MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, uint dwClsCtx, [MarshalAs(UnmanagedType.LPWStr)] string pwszReserved, [In, MarshalAs(UnmanagedType.LPStruct)] Guid riid, [MarshalAs(UnmanagedType.IUnknown)] ref object DataSource);
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  CreateDBInstanceEx([In, MarshalAs(UnmanagedType.LPStruct)] Guid clsidProvider, [In, MarshalAs(UnmanagedType.IUnknown)] object pUnkOuter, uint dwClsCtx, [MarshalAs(UnmanagedType.LPWStr)] string pwszReserved, IntPtr pServerInfo, uint cmq, IntPtr rgmqResults);
    /// <summary>
    /// LoadStringFromStorage and WriteStringToStorage move initialization strings to and from a
    /// file. dwCreationDisposition decides whether an existing file is overwritten or the call
    /// fails.
    /// </summary>
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  LoadStringFromStorage([MarshalAs(UnmanagedType.LPWStr)] string pwszFileName, [MarshalAs(UnmanagedType.LPWStr)] out string pwszInitializationString);
    [MethodImpl(MethodImplOptions.PreserveSig)]	[return : HRESULT]
          int  WriteStringToStorage([MarshalAs(UnmanagedType.LPWStr)] string pwszFileName, [MarshalAs(UnmanagedType.LPWStr)] string pwszInitializationString, uint dwCreationDisposition);
    }
}
