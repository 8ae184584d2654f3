/*
 * Runs SQL commands through a TUniConnection and hands provider-specific work to the connection's
 * provider. Before prepare and execute, CheckUniMacros refreshes the command's SQL when the
 * connection's macros have changed, and errors are routed to HandleInternalError. Parameters flow
 * two ways. ParseSQL turns `:name` markers into positional `?` marks and builds Params from them.
 * CreateParams, WriteParams and ReadParams map the driver's parameter descriptions onto Params
 * through FParamRefs, a list kept in the driver's order. The transaction chosen at BeginConnection
 * is pinned in FFixedUsedTransaction until EndConnection runs while the command is unprepared.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Text;
using System.Xml.Serialization;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Devart.Dac;

namespace Devart.UniDac {
[TUnitName("Devart.UniDac.Uni")]
public partial class TUniSQL : TCustomDASQL 
{

/// <summary>
/// Does nothing when no driver command exists yet.
/// </summary>
public void BreakExec() 
{
     if (FICommand != null) FICommand.BreakExec(); 
}


public TUniParam FindParam(string Value) {
    TUniParam Result = Params.FindParam(Value);
    return Result;
}


public TUniParam ParamByName(string Value) {
    TUniParam Result = Params.ParamByName(Value);
    return Result;
}


public void CreateProcCall(string Name) {
    InternalCreateProcCall(Name, true, false);
}

internal void ResetParamRefs() 
{
     // The cache is kept while the component is being destroyed and while CreateParams is
     // rebuilding it, which is the time FLockParamRefsReset is set.
     if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDestroying) == 0 && !FLockParamRefsReset)
      FParamRefs.Clear(); 
}


internal TUniParams GetParams() 
{
    // The `as` cast yields null if the base Params object is not a TUniParams.
    TUniParams Result = base.Params as TUniParams;
    return Result;
}


internal void SetParams(TUniParams Value) {
     base.Params = Value; 
}

[Browsable(true)]
public new TUniConnection Connection 
{
    get { return GetConnection(); }
    set { SetConnection(value); }
}

internal TUniConnection GetConnection() 
{
    TUniConnection Result = base.Connection as TUniConnection;
    return Result;
}


internal void SetConnection(TUniConnection Value) {
     base.Connection = Value; 
}


[Browsable(false)]
public Int64 LastInsertId
{
    get { return FLastInsertId; }
}


internal TSpecificOptionsList GetSpecificOptions() 
{
    TSpecificOptionsList Result = FSpecificOptions.Values;
    return Result;
}


internal void SetSpecificOptions(TSpecificOptionsList Value) {
     FSpecificOptions.Values.Assign(Value); 
}


internal TUniTransaction GetUniTransaction() 
{
    TUniTransaction Result = base.Transaction as TUniTransaction;
    return Result;
}


internal void SetUniTransaction(TUniTransaction Value) {
     base.Transaction = Value; 
}

public new TUniTransaction Transaction 
{
    get { return GetUniTransaction(); }
    set { SetUniTransaction(value); }
}

public bool stored_Transaction() 
{
    bool Result = IsTransactionStored();
    return Result;
}

public new TUniParams Params 
{
    get { return GetParams(); }
    set { SetParams(value); }
}

/// <summary>
/// Always false, so Params is never written out with the component's stored properties.
/// </summary>
public bool stored_Params() 
{
    bool Result = false;
    return Result;
}

[Browsable(true)]
public TSpecificOptionsList SpecificOptions 
{
    get { return GetSpecificOptions(); }
    set { SetSpecificOptions(value); }
}

[DefaultValue((short)(-1)),
 Browsable(true)]
public new bool ParamCheck 
{
    get { return base.ParamCheck; }
    set { base.ParamCheck = value; }
}

protected internal void CheckUniMacros() 
{
     // Only acts when the global EnableUniSQL switch is on. For example, if the command holds
     // version 2 and the connection holds 3, the driver SQL is set again and the command's version
     // becomes 3.
     if (Units.Uni.EnableUniSQL) {
    TUniConnection Conn = UsedConnection() as TUniConnection;
     if ((Conn != null) && (FMacrosVersion < Conn.FMacrosVersion)) {
     if (FICommand != null) SetICommandSQL(); 
     FMacrosVersion = Conn.FMacrosVersion; } } 
}

protected internal override void AssignTo(MarshalByRefObject Dest) {
    base.AssignTo(Dest);
    // Besides the base properties, copies the provider-specific option values to another TUniSQL.
    if (Dest is TUniSQL)
        (Dest as TUniSQL).SpecificOptions.Assign(SpecificOptions);
}


protected internal override void SetICommand(TCRCommand Value) {
    base.SetICommand(Value);
    if (FICommand != null) {
        // A newly attached driver command at once receives the current provider-specific options.
        GetProvider().SetObjectProps(FICommand, FSpecificOptions.Values, true);
    }
}

protected internal override TDataTypesMap.DataTypesMapFactory GetDataTypesMap() {
    // Falls back to the base types map when no provider can be resolved.
    if (CanGetProvider())
        return GetProvider().GetDataTypesMap();
    else
        return base.GetDataTypesMap();
}


protected internal bool CanGetProvider()
{
    return ((UsedConnection() != null) && ((UsedConnection() as TUniConnection).CanGetProvider()));
}


protected internal TUniProvider GetProvider() {
     // Without a connection, SConnectionNotDefined is reported through DatabaseError before the
     // provider is looked up.
     if (UsedConnection() == null) Elrevia.Vcl.Units.Db.DatabaseError(Devart.Dac.Units.DAConsts.SConnectionNotDefined, null); 
     return (UsedConnection() as TUniConnection).GetProvider(); 
}


protected internal override TDAParams CreateParamsObject() {
    // Created without an owner; the constructor then calls Params.SetOwner(this).
    TDAParams Result = new TUniParams(null);
    return Result;
}


protected internal override TDATransaction UsedTransaction() {
    TDATransaction Result;
    // Returns the transaction pinned by BeginConnection, if there is one, so one command keeps
    // using the same transaction.
    if (FFixedUsedTransaction != null)
        Result = FFixedUsedTransaction;
    else
        Result = base.UsedTransaction();
    return Result;
}


protected internal override void BeginConnection(bool NoConnectCheck) {
    base.BeginConnection(NoConnectCheck);
    // Options changed since they were last pushed are applied to the driver command once, then the
    // flag is cleared.
    if (FSpecificOptions.IsModified) {
        GetProvider().SetObjectProps(FICommand, FSpecificOptions.Values, false);
        FSpecificOptions.IsModified = false;
    }
    if (FFixedUsedTransaction == null)
        FFixedUsedTransaction = UsedTransaction();
}


protected internal override void EndConnection()
{
    base.EndConnection();
    // A prepared command keeps its pinned transaction; only an unprepared one releases it.
    if (!Prepared)
        FFixedUsedTransaction = null;
}


protected internal override void InternalPrepare()
{
    // Macros are checked first, so the statement is prepared with the connection's current macro
    // expansion.
    CheckUniMacros();
    try {
        base.InternalPrepare();
    }
    catch (Exception E) {
        Units.Uni.HandleInternalError(E);
    }
}


protected internal override void InternalUnPrepare()
{
    try {
        base.InternalUnPrepare();
    }
    catch (Exception E) {
        Units.Uni.HandleInternalError(E);
    }
}


protected internal override void InternalExecute(int Iters) {
    // The same macro check is done before each execution, because macros may change after prepare.
    CheckUniMacros();
    try {
        base.InternalExecute(Iters);
    }
    catch (Exception E) {
        Units.Uni.HandleInternalError(E);
    }
}


protected internal override string GetFinalSQL() {
    string Result = base.GetFinalSQL();
    
    // FEnableUniSQL is captured in the constructor and cleared by InternalCreateProcCall, so
    // generated procedure calls skip macro expansion.
    if (FEnableUniSQL) {
        TUniConnection Conn = UsedConnection() as TUniConnection;
        if (Conn != null)
            Conn.ExpandMacros(ref Result);
    }
    return Result;
}


protected internal override bool NeedRecreateProcCall() {
    bool Result = GetProvider().NeedRecreateProcCall();
    return Result;
}


protected internal override bool IsInOutParamSupported() {
    bool Result = GetProvider().IsInOutParamSupported();
    return Result;
}


protected internal override string ParseSQL(string SQL, TDAParams Params, string RenamePrefix) {
    ParseContext Context = default(ParseContext);
    Context.RenamePrefix = RenamePrefix;
    Context.Params = Params;
    Context.LeftQuote = '"';
    Context.RightQuote = '"';
    // The builder starts at one and a half times the source length, for example 150 chars for 100,
    // leaving room for the rewrite.
    Context.ParsedSQL = new StringBuilder((SQL == null ? 0 : SQL.Length) + (SQL != null ? SQL.Length >> 1 : 0));
    Context.AllParams = new TStringList();
    // Sorted list of names already added, so a name used twice creates only one parameter.
    Context.AllParams.Sorted = true;
    try {
        Context.Parser = new TSQLParser(SQL);
        try {

            if (Context.Params != null) {
                Context.Params.BeginUpdate();
                // Existing parameters are cleared inside an update bracket and rebuilt only from
                // the markers found in SQL.
                Context.Params.Clear();
            }
            Context.Parser.OmitBlank = false;
            Context.Parser.OmitComment = true;
            // Comments are dropped, and quoted strings stay single lexems, so a colon inside a
            // string literal is not taken as a marker.
            Context.Parser.QuotedString = true;
            Context.Parser.ToBegin();
            int StartPos = (int)Context.Parser.CurrPos();
            while (Context.Parser.ToLexem(":")) {
                // Copies the text from the previous stop up to the colon, without the colon
                // itself. CopyString is 1-based, hence StartPos + 1.
                Context.ParsedSQL.Append(CopyString(SQL, StartPos + 1, (int)(Context.Parser.CurrPos() - StartPos - 1)));
                InternalParam(ref Context);
                StartPos = (int)Context.Parser.CurrPos();
            }
            // Appends whatever follows the last marker.
            Context.ParsedSQL.Append(CopyString(SQL, StartPos + 1, (int)(Context.Parser.CurrPos() - StartPos)));
        }
        finally {
            Context.Parser.Free();
            if (Context.Params != null)
                Context.Params.EndUpdate();
        }
        return Context.ParsedSQL.ToString();
    }
    finally {
        // AllParams is freed after the result string is built, on both normal and exceptional
        // exit.
        Context.AllParams.Free();
    }
}


private static void InternalParam(ref ParseContext Context) {
    string Lexem;
    int Code = Context.Parser.GetNext(out Lexem);
    bool IsAt = Lexem == "@";
    if (IsAt)
        Code = Context.Parser.GetNext(out Lexem);
    // With neither a Params list nor a rename prefix there is nothing to collect, so the marker is
    // restored as written.
    if ((Context.Params != null) || !string.IsNullOrEmpty(Context.RenamePrefix)) {
        // Only lexems with one of these two parser codes, or keywords, count as parameter names.
        if ((Code == -103) || (Code == -105) || (Context.Parser.KeywordLexems.IndexOf(Lexem) != -1)) {
            string ParamName;
            if (IsAt)
                ParamName = "@" + Lexem;
            else
                ParamName = Lexem;
            int Len = ParamName == null ? 0 : ParamName.Length;
            // A name in double quotes loses them, so `"a b"` (length 5) becomes
            // CopyString(ParamName, 2, 3), which is `a b`.
            if ((ParamName[0] == Context.LeftQuote) && (ParamName[Len - 1] == Context.RightQuote))
                ParamName = CopyString(ParamName, 2, Len - 2);
            if (Context.Params != null) {
                // Each occurrence becomes `?`, but a repeated name adds just one parameter. `a=:p
                // or b=:p` gives `a=? or b=?` with a single parameter p.
                if (Context.AllParams.IndexOf(ParamName) < 0) {
                    (Context.Params.Add() as TDAParam).Name = ParamName;
                    Context.AllParams.Add(ParamName);
                }
                Context.ParsedSQL.Append('?');
            } else
                Context.ParsedSQL.Append(Context.RenamePrefix + ParamName);
            return;
        }
    }
    // Not a parameter, so the colon, any `@`, and the lexem are copied back unchanged.
    Context.ParsedSQL.Append(':');
    if (IsAt)
        Context.ParsedSQL.Append('@');
    Context.ParsedSQL.Append(Lexem);
}


/// <summary>
/// 1-based substring that clamps instead of throwing. CopyString("abcdef", 5, 10) gives "ef", and a
/// non-positive count or an index past the end gives "".
/// </summary>
private static string CopyString(string S, int Index, int Count) {
    if ((S == null) || (Count <= 0))
        return "";
    if (Index < 1)
        Index = 1;
    if (Index > S.Length)
        return "";
    if (Count > S.Length - Index + 1)
        Count = S.Length - Index + 1;
    return S.Substring(Index - 1, Count);
}


protected internal override void AssembleSQL()
{
    FWriteAllParams = FLockScanParams;
    // Without a provider, parameters are rebuilt by the local ParseSQL into a temporary list.
    // Values from the current Params are then copied in, and the result replaces Params.
    if (CanGetProvider())
        base.AssembleSQL();
    else {
        string SQL;
        if (FDataSet == null)
            SQL = FinalSQL;
        else
            SQL = FDataSet.FinalSQL;
        TDAParams xParams = CreateParamsObject();
        try {
            xParams.BeginUpdate();
            try {
                // An empty rename prefix, with a Params list given, turns markers into `?`.
                ParseSQL(SQL, xParams, "");
                xParams.AssignValues(Params);
            }
            finally {
                xParams.EndUpdate();
            }
            Params.Clear();
            Params.Assign(xParams);
        }
        finally {
            xParams.Free();
        }
    }
}


protected internal override void CreateParams()
{
    // Maps each driver parameter description to a TDAParam, one per distinct name. For driver
    // params p, q, p the results are Params [p, q] and FParamRefs [p, q, p], so refs stay indexed
    // by driver position.
    TStringList AllParams = new TStringList();
    AllParams.Sorted = true;
    // Set so ResetParamRefs leaves FParamRefs alone while Params is being rebuilt; cleared in the
    // finally block.
    FLockParamRefsReset = true;
    Params.BeginUpdate();
    try {
        TDAParam P;
        int I, J;
        Params.Clear();
        FParamRefs.Clear();
        for (J = 0; J <= (FICommand.GetParamCount() - 1); J++) {
            TParamDesc PD = FICommand.GetParam(J);
            I = AllParams.IndexOf(PD.GetName());
            if (I == (-1)) {
                P = (TDAParam)(Params.Add());
                AssignParamDesc(P, PD);
                AllParams.AddObject(PD.GetName(), P);
            } else
                P = AllParams.get_Objects(I) as TDAParam;
            FParamRefs.Add(P);
        }
    }
    finally {
        Params.EndUpdate();
        FLockParamRefsReset = false;
        AllParams.Free();
    }
}


protected internal override void WriteParams(bool WriteValue)
{
    // Maps parameters here itself when parameter checking is on and not all are forced out, or
    // when the user changed the list. Otherwise only the base class writes them.
    if ((ParamCheck && !FWriteAllParams) || (Params.ParamsChangeType == TParamsChangeType.ctUsers)) {
        TDAParam P;
        bool Refs = FParamRefs.Count > 0;
        for (int I = 0; I <= (FICommand.GetParamCount() - 1); I++) {
            TParamDesc PD = FICommand.GetParam(I);
            if (Refs)
                P = FParamRefs.get_Items(I) as TDAParam;
            else {
                P = FindParam(PD.GetName());
                FParamRefs.Add(P);
            }
            if (P != null) {
                AssignParam(PD, P);
                if (WriteValue)
                    AssignParamValue(PD, P);
            }
        }

        if (Params.ParamsChangeType == TParamsChangeType.ctUsers) {
            // After user edits, the cached refs are dropped if the count or the order of names no
            // longer matches the driver's parameters.
            if (FICommand.GetParamCount() != Params.Count)
                FParamRefs.Clear();
            else {
                for (int I = 0; I <= (FICommand.GetParamCount() - 1); I++)
                    if (FICommand.GetParam(I).GetName() != Params[I].Name) {
                        FParamRefs.Clear();
                        break;
                    }
            }
            base.WriteParams(WriteValue);
        } else
            Params.ParamsChangeType = TParamsChangeType.ctGenerated;
    } else
        base.WriteParams(WriteValue);
}


protected internal override void ReadParams()
{
    if (ParamCheck && !FWriteAllParams) {
        System.Diagnostics.Debug.Assert(FICommand != null);
        
        object OptVal = null;
        FICommand.GetProp(43, ref OptVal);
        // Output values are copied only while this command property is true, and the property is
        // then set to false.
        if (Convert.ToBoolean(OptVal)) {
            for (int I = 0; I <= (FICommand.GetParamCount() - 1); I++) {
                TParamDesc PD = FICommand.GetParam(I);
                TDAParam P;
                if (FParamRefs.Count > 0)
                    P = FParamRefs.get_Items(I) as TDAParam;
                else
                    P = Params.FindParam(PD.GetName());
                if (P != null) {
                    // Input parameters are skipped. Parameters of unknown direction are filled
                    // only when the provider supports in/out parameters.
                    if (P.ParamType != TParamType.ptInput)
                        if (IsInOutParamSupported() || (P.ParamType != TParamType.ptUnknown))
                            AssignParamDescValue(P, PD);
                }
            }
            FICommand.SetProp(43, false);
        }
    } else
        base.ReadParams();
}


protected internal override TDAParam FindResultParam()
{
    TDAParam Result = null;
    // If several result parameters exist, the last one wins. An unknown data type on it is set to
    // integer.
    for (int I = 0; I <= (Params.Count - 1); I++)
        if (Params[I].ParamType == TParamType.ptResult)
            Result = Params[I];
    if ((Result != null) && (Result.DataType == TFieldType.ftUnknown))
        Result.DataType = TFieldType.ftInteger;
    return Result;
}


protected internal override void InternalCreateProcCall(string Name, bool NeedDescribe, bool IsQuery)
{
    try {
        // When the procedure is not described, every parameter is written during the base call.
        // The flag is reset in finally even if that call throws.
        if (!NeedDescribe)
            FWriteAllParams = true;
        base.InternalCreateProcCall(Name, NeedDescribe, IsQuery);
        // Turns off macro expansion in GetFinalSQL for the generated call.
        FEnableUniSQL = false;
    }
    finally {
        FWriteAllParams = false;
    }
}


protected internal override TCustomDAConnection UsedConnection() {
    TCustomDAConnection Result = base.UsedConnection();
    return Result;
}


static TUniSQL() {
    RuntimeHelpers.RunClassConstructor(typeof(Units.Uni).TypeHandle);
}

public TUniSQL(System.ComponentModel.Component AOwner) : base(AOwner) {
    // Passes GetProvider as a delegate, so the provider is resolved only when the options need it.
    FSpecificOptions = new TSpecificOptionsHolder(GetProvider);
    Params.SetOwner(this);
    FParamRefs = new TList();
    FEnableUniSQL = Units.Uni.EnableUniSQL;
    AutoCommit = true;
}

public override void Dispose() {
    // Guarded by Disposed_, so a second call releases nothing twice.
    if (!Disposed_) {
        FSpecificOptions.Free();
FParamRefs.Free();
        base.Dispose();
        Disposed_ = true;
    }
}

    [Browsable(true)]
    public new Elrevia.Vcl.TStrings SQL {
        get {   return base.SQL;       }  
        set {   base.SQL = value;      } 
    }

    public new Devart.Dac.TMacros Macros {
        get {   return base.Macros;       }  
        set {   base.Macros = value;      }
    }

    public new bool stored_Macros(){    
        bool Result = base.stored_Macros();
        return Result;
    }

    [Browsable(true),
     DefaultValue((short)0)]
    public new bool Debug {
        get {   return base.Debug;       }  
        set {   base.Debug = value;      } 
    }

    /// <summary>
    /// Synchronized accessors lock on the instance, so handler reads and writes are serialized.
    /// </summary>
    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TBeforeExecuteEvent get_BeforeExecute() {
        TBeforeExecuteEvent Result = base.get_BeforeExecute();
        return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_BeforeExecute(TBeforeExecuteEvent Value) {
        base.set_BeforeExecute(Value);
    }

    public new event TBeforeExecuteEvent BeforeExecute {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { 
          base.BeforeExecute += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { 
          base.BeforeExecute -= value;
        }
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new TAfterExecuteEvent get_AfterExecute() {
        TAfterExecuteEvent Result = base.get_AfterExecute();
        return Result;
    }

    [MethodImpl(MethodImplOptions.Synchronized)]
    public new void set_AfterExecute(TAfterExecuteEvent Value) {
        base.set_AfterExecute(Value);
    }

    public new event TAfterExecuteEvent AfterExecute {
        [MethodImpl(MethodImplOptions.Synchronized)]
        add { 
          base.AfterExecute += value;
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove { 
          base.AfterExecute -= value;
        }
    }  
[CLSCompliant(false), ComVisible(false)]
public class UniSQLClassInfo : TCustomDASQL.DASQLClass
{
    public static UniSQLClassInfo Instance;

    /// <summary>
    /// Creates the singleton and runs TUniSQL's static constructor, so the Uni unit is initialised
    /// before any instance exists.
    /// </summary>
    static UniSQLClassInfo()
    {
        Instance = new TUniSQL.UniSQLClassInfo();
        RuntimeHelpers.RunClassConstructor(typeof(TUniSQL).TypeHandle);
    }

    public UniSQLClassInfo() {
        FInstanceTypeHandle = typeof(TUniSQL).TypeHandle;
FClassParent = TCustomDASQL.DASQLClass.Prototype;
    }

    public override object CreateInstance(System.ComponentModel.Component AOwner)
    {
        object Result = new TUniSQL(AOwner);
        return Result;
    }

}

}
}
