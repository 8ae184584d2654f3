/*
 * Gives other code static access to members of connection, dataset, SQL command, transaction,
 * metadata, update-SQL, connect-dialog, param, macro and options objects, including F-prefixed
 * fields that are otherwise reached only through those objects. Each static accessor takes a
 * DBAccessUtilsFactory Self that it does not read, plus the target object, and mostly reads,
 * writes or calls a single member of it or of its FDataSetService. Accessors typed on Component
 * pick TCustomDASQL or TCustomDADataSet by a runtime type test and pass any other class to the
 * private Assert helpers. The class constructor forces the DBAccess unit's class constructor
 * first, and the nested factory's static constructor creates its shared Instance before forcing
 * this class's own constructor.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
namespace Devart.Dac
{
    using Elrevia.Delphi;
    using Elrevia.Delphi.Units;
    using Devart.Dac.Units;
    using Elrevia.Vcl;
    using System.Runtime.InteropServices;

    [TUnitName("Devart.Dac.DBAccess")]
    public partial class TDBAccessUtils
    {
        /// <summary>
        /// Path handed to AssertFailure by the three-argument Assert, together with the message and
        /// the caller's number; nothing else in this class reads it.
        /// </summary>
        private const string SourceFileName = "D:\\Projects\\Delphi\\Dac\\Common\\Source\\DBAccess.pas";

        /// <summary>
        /// Runs once before any member of this class is used, so the DBAccess unit type's class
        /// constructor has always completed before an accessor here executes.
        /// </summary>
        static TDBAccessUtils()
        {
            // RunClassConstructor does nothing if that constructor has already run, so repeated or
            // nested type initialization does not run it twice.
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
        }

        /// <summary>
        /// Short form used by the plain null and state checks: it supplies the fixed text
        /// "Assertion failure" and defers to the three-argument overload.
        /// </summary>
        private static void Assert(bool Condition, int LineNumber)
        {
            Assert(Condition, "Assertion failure", LineNumber);
        }

        /// <summary>
        /// Reports only when Condition is false. Whether execution continues after AssertFailure
        /// depends on that method, so the type-dispatch accessors give their result a value (false,
        /// null or 0) before they can reach a failing assertion.
        /// </summary>
        private static void Assert(bool Condition, string Message, int LineNumber)
        {
            if (!Condition)
                Elrevia.Delphi.Units.System.AssertFailure(Message, SourceFileName, LineNumber);
        }

        /// <summary>
        /// Builds the message for failed type-dispatch checks by looking up Obj's class reference
        /// and asking TObjectHelper for its name, so the report names the class that was actually
        /// received.
        /// </summary>
        private static string ClassNameOf(Component Obj)
        {
            return TObjectHelper.ClassName(Elrevia.Delphi.Units.System.GetClassReference(Obj));
        }

        /// <summary>
        /// Forwards DataType to the param's own IsObjectDataType and returns its answer; like every
        /// Obj-taking accessor here, it ignores Self.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static bool IsObjectDataType(DBAccessUtilsFactory Self, TDAParam Obj, TFieldType DataType)
        {
            var tmp = Obj.IsObjectDataType(DataType);
            return tmp;
        }

        /// <summary>
        /// Reads the param's National property; no null check is made on Obj, so the param must be
        /// non-null.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static bool GetNational(DBAccessUtilsFactory Self, TDAParam Obj)
        {
            var tmp = Obj.National;
            return tmp;
        }

        /// <summary>
        /// Two overloads forward CheckConnection to a dataset or an SQL command; the compile-time
        /// type of Obj selects which one runs, so there is no runtime type test.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void CheckConnection(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            Obj.CheckConnection();
        }

        /// <summary>
        /// SQL-command counterpart of the overload above, with the same behaviour.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void CheckConnection(DBAccessUtilsFactory Self, TCustomDASQL Obj)
        {
            Obj.CheckConnection();
        }

        /// <summary>
        /// UsedConnection has three overloads, for datasets, SQL commands and metadata objects;
        /// each returns whatever the object's own UsedConnection yields, and nothing is cached
        /// here.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCustomDAConnection UsedConnection(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.UsedConnection();
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static TCustomDAConnection UsedConnection(DBAccessUtilsFactory Self, TCustomDASQL Obj)
        {
            var tmp = Obj.UsedConnection();
            return tmp;
        }


        /// <summary>
        /// Metadata variant; it differs from the two above only in the static type of Obj.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCustomDAConnection UsedConnection(DBAccessUtilsFactory Self, TDAMetaData Obj)
        {
            var tmp = Obj.UsedConnection();
            return tmp;
        }


        /// <summary>
        /// Routes the flag by runtime class: TCustomDASQL is tested first with is, then
        /// TCustomDADataSet through MemUtils.IsClass against its factory prototype. Any other
        /// component reaches the final Assert, with its class name as the message, and the value is
        /// not stored anywhere. The first Assert requires a non-null Obj.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetAutoCommit(DBAccessUtilsFactory Self, Component Obj, bool Value)
        {
            Assert(Obj != null, 15165);
            if (Obj is TCustomDASQL)
                (Obj as TCustomDASQL).AutoCommit = Value;
            else
            if (MemUtils.IsClass(Obj, TCustomDADataSet.CustomDataSetFactory.Prototype))
                (Obj as TCustomDADataSet).AutoCommit = Value;
            else
                Assert(false, ClassNameOf(Obj), 15172);
        }

        /// <summary>
        /// The GetAutoCommit overloads cover connection, dataset and SQL command. Unlike
        /// SetAutoCommit, they are chosen at compile time, so there is no Component overload and no
        /// class check.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static bool GetAutoCommit(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.AutoCommit;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static bool GetAutoCommit(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.AutoCommit;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static bool GetAutoCommit(DBAccessUtilsFactory Self, TCustomDASQL Obj)
        {
            var tmp = Obj.AutoCommit;
            return tmp;
        }

        /// <summary>
        /// The SetDesignCreate/GetDesignCreate pairs write and read the FDesignCreate field
        /// directly, bypassing any property, on transactions, datasets, SQL commands, update-SQL
        /// objects, metadata objects and data sources.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetDesignCreate(DBAccessUtilsFactory Self, TDATransaction Obj, bool Value)
        {
            Obj.FDesignCreate = Value;
        }

        [TMethod(MethodKind.mkStatic)]
        public static bool GetDesignCreate(DBAccessUtilsFactory Self, TDATransaction Obj)
        {
            var tmp = Obj.FDesignCreate;
            return tmp;
        }

        /// <summary>
        /// Dataset variant: it touches only the dataset's own FDesignCreate, not the field of any
        /// command object the dataset holds.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetDesignCreate(DBAccessUtilsFactory Self, TCustomDADataSet Obj, bool Value)
        {
            Obj.FDesignCreate = Value;
        }

        [TMethod(MethodKind.mkStatic)]
        public static bool GetDesignCreate(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.FDesignCreate;
            return tmp;
        }

        /// <summary>
        /// SQL-command variant of the same field write.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetDesignCreate(DBAccessUtilsFactory Self, TCustomDASQL Obj, bool Value)
        {
            Obj.FDesignCreate = Value;
        }

        [TMethod(MethodKind.mkStatic)]
        public static bool GetDesignCreate(DBAccessUtilsFactory Self, TCustomDASQL Obj)
        {
            var tmp = Obj.FDesignCreate;
            return tmp;
        }

        /// <summary>
        /// Update-SQL variant; it writes only Obj's field.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetDesignCreate(DBAccessUtilsFactory Self, TCustomDAUpdateSQL Obj, bool Value)
        {
            Obj.FDesignCreate = Value;
        }

        [TMethod(MethodKind.mkStatic)]
        public static bool GetDesignCreate(DBAccessUtilsFactory Self, TCustomDAUpdateSQL Obj)
        {
            var tmp = Obj.FDesignCreate;
            return tmp;
        }

        /// <summary>
        /// Metadata variant of the same direct field access.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetDesignCreate(DBAccessUtilsFactory Self, TDAMetaData Obj, bool Value)
        {
            Obj.FDesignCreate = Value;
        }

        [TMethod(MethodKind.mkStatic)]
        public static bool GetDesignCreate(DBAccessUtilsFactory Self, TDAMetaData Obj)
        {
            var tmp = Obj.FDesignCreate;
            return tmp;
        }

        /// <summary>
        /// Data-source variant, the last of the FDesignCreate pairs.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetDesignCreate(DBAccessUtilsFactory Self, TCRDataSource Obj, bool Value)
        {
            Obj.FDesignCreate = Value;
        }

        [TMethod(MethodKind.mkStatic)]
        public static bool GetDesignCreate(DBAccessUtilsFactory Self, TCRDataSource Obj)
        {
            var tmp = Obj.FDesignCreate;
            return tmp;
        }

        /// <summary>
        /// Writes FLockLoginPrompt directly. This class has no matching getter, so callers cannot
        /// read the field back through it.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetLockLoginPrompt(DBAccessUtilsFactory Self, TCustomDAConnection Obj, bool Value)
        {
            Obj.FLockLoginPrompt = Value;
        }

        /// <summary>
        /// Asks the connection to create a TCRRecordSet and returns that object unchanged; nothing
        /// here keeps a reference to it.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCRRecordSet CreateIRecordSet(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.CreateIRecordSet();
            return tmp;
        }

        /// <summary>
        /// Returns the FIConnection field as stored. This getter never creates the object itself;
        /// CreateIConnection below is the separate call that asks the connection to do so.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCRConnection GetIConnection(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.FIConnection;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static void CreateIConnection(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            Obj.CreateIConnection();
        }
        /// <summary>
        /// Walks FDataSetService, then its FUpdater, then FUpdateQuery without any null checks, so
        /// both the service and its updater must already exist. The result is typed only as
        /// Component.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static Component GetUpdateQuery(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.FDataSetService.FUpdater.FUpdateQuery;
            return tmp;
        }

        /// <summary>
        /// Goes through the TablesInfo property rather than a field, so any logic in that getter
        /// runs.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCRTablesInfo GetTablesInfo(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.TablesInfo;
            return tmp;
        }

        /// <summary>
        /// Reads SQLInfo through its property, in the same way as GetTablesInfo.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TSQLInfo GetSQLInfo(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.SQLInfo;
            return tmp;
        }

        /// <summary>
        /// UpdatingTable is read and written through the dataset's property; SetUpdatingTable below
        /// passes Value unchanged to its setter.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static string GetUpdatingTable(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.UpdatingTable;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static void SetUpdatingTable(DBAccessUtilsFactory Self, TCustomDADataSet Obj, string Value)
        {
            Obj.UpdatingTable = Value;
        }

        /// <summary>
        /// Asserts that the dataset service exists before reading UpdatingTableInfoIdx from it. Obj
        /// itself is not checked, so a null dataset fails at that first access instead of at an
        /// Assert.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static int GetUpdatingTableIdx(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            Assert(Obj.FDataSetService != null, 15297);
            var tmp = Obj.FDataSetService.UpdatingTableInfoIdx;
            return tmp;
        }

        /// <summary>
        /// Checks Obj against null before calling InternalConnect; InternalDisconnect below guards
        /// the same way.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void InternalConnect(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            Assert(Obj != null, 15308);
            Obj.InternalConnect();
        }

        [TMethod(MethodKind.mkStatic)]
        public static void InternalDisconnect(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            Assert(Obj != null, 15314);
            Obj.InternalDisconnect();
        }

        /// <summary>
        /// Forwards with no check. Nothing in this class keeps state between SuppressAutoCommit and
        /// RestoreAutoCommit below, so any such state lives only in the connection.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void DisconnectTransaction(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            Obj.DisconnectTransaction();
        }

        [TMethod(MethodKind.mkStatic)]
        public static void SuppressAutoCommit(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            Obj.SuppressAutoCommit();
        }

        [TMethod(MethodKind.mkStatic)]
        public static void RestoreAutoCommit(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            Obj.RestoreAutoCommit();
        }

        /// <summary>
        /// Returns the connection's own answer; this class adds no logic of its own.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static bool IsMultipleTransactionsSupported(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.IsMultipleTransactionsSupported();
            return tmp;
        }

        /// <summary>
        /// AllowFailOver defaults to true when omitted; the int result comes straight from the
        /// connection's PushOperation.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static int PushOperation(DBAccessUtilsFactory Self, TCustomDAConnection Obj, TConnLostCause Operation,
          [DefaultParameterValue(true)] bool AllowFailOver)
        {
            var tmp = Obj.PushOperation(Operation, AllowFailOver);
            return tmp;
        }

        /// <summary>
        /// Returns the TConnLostCause that the connection's PopOperation yields. No stack is kept
        /// here, so what was pushed is tracked by the connection alone.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TConnLostCause PopOperation(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.PopOperation();
            return tmp;
        }

        /// <summary>
        /// Forwards to the connection's RestoreAfterFailOver with no arguments and no check.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void RestoreAfterFailOver(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            Obj.RestoreAfterFailOver();
        }

        /// <summary>
        /// Returns the connection's own IsFailOverAllowed result unchanged.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static bool IsFailOverAllowed(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.IsFailOverAllowed();
            return tmp;
        }

        /// <summary>
        /// UsedTransaction overloads for connection, dataset and SQL command each call the object's
        /// UsedTransaction method, which differs from GetTransaction's plain property read further
        /// down.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TDATransaction UsedTransaction(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.UsedTransaction();
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static TDATransaction UsedTransaction(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.UsedTransaction();
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static TDATransaction UsedTransaction(DBAccessUtilsFactory Self, TCustomDASQL Obj)
        {
            var tmp = Obj.UsedTransaction();
            return tmp;
        }


        /// <summary>
        /// GetTransaction reads the Transaction property. GetFTransaction further down reads the
        /// FTransaction field directly, for when the raw field value is wanted without running the
        /// property getter.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TDATransaction GetTransaction(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.Transaction;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static TDATransaction GetTransaction(DBAccessUtilsFactory Self, TCustomDASQL Obj)
        {
            var tmp = Obj.Transaction;
            return tmp;
        }

        /// <summary>
        /// Metadata variant of the Transaction property read.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TDATransaction GetTransaction(DBAccessUtilsFactory Self, TDAMetaData Obj)
        {
            var tmp = Obj.Transaction;
            return tmp;
        }

        /// <summary>
        /// Property read. GetFDefaultTransaction below reads the FDefaultTransaction field instead.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TDATransaction GetDefaultTransaction(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.DefaultTransaction;
            return tmp;
        }

        /// <summary>
        /// SetTransaction overloads assign through the Transaction property, so the setter's own
        /// handling of Value applies; none of them writes FTransaction directly.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetTransaction(DBAccessUtilsFactory Self, TCustomDADataSet Obj, TDATransaction Value)
        {
            Obj.Transaction = Value;
        }

        [TMethod(MethodKind.mkStatic)]
        public static void SetTransaction(DBAccessUtilsFactory Self, TCustomDASQL Obj, TDATransaction Value)
        {
            Obj.Transaction = Value;
        }

        [TMethod(MethodKind.mkStatic)]
        public static void SetTransaction(DBAccessUtilsFactory Self, TDAMetaData Obj, TDATransaction Value)
        {
            Obj.Transaction = Value;
        }

        /// <summary>
        /// Assigns through the DefaultTransaction property; there is no direct field write for it
        /// in this class.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetDefaultTransaction(DBAccessUtilsFactory Self, TCustomDAConnection Obj, TDATransaction Value)
        {
            Obj.DefaultTransaction = Value;
        }

        /// <summary>
        /// Raw FTransaction field reads for dataset, SQL command and metadata, the field-level
        /// counterparts of GetTransaction.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TDATransaction GetFTransaction(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.FTransaction;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static TDATransaction GetFTransaction(DBAccessUtilsFactory Self, TCustomDASQL Obj)
        {
            var tmp = Obj.FTransaction;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static TDATransaction GetFTransaction(DBAccessUtilsFactory Self, TDAMetaData Obj)
        {
            var tmp = Obj.FTransaction;
            return tmp;
        }

        /// <summary>
        /// Reads the FDefaultTransaction field, bypassing the DefaultTransaction property used by
        /// GetDefaultTransaction.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TDATransaction GetFDefaultTransaction(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.FDefaultTransaction;
            return tmp;
        }

        /// <summary>
        /// Returns the transaction's FITransaction field as stored, with no creation step.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCRTransaction GetITransaction(DBAccessUtilsFactory Self, TDATransaction Obj)
        {
            var tmp = Obj.FITransaction;
            return tmp;
        }

        /// <summary>
        /// Reads ConnectionsCount from the same transaction that GetConnection indexes into.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static int GetConnectionCount(DBAccessUtilsFactory Self, TDATransaction Obj)
        {
            var tmp = Obj.ConnectionsCount;
            return tmp;
        }

        /// <summary>
        /// Index goes unchanged to the transaction's indexer, so the valid range and the
        /// out-of-range behaviour are those of that indexer.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCustomDAConnection GetConnection(DBAccessUtilsFactory Self, TDATransaction Obj, int Index)
        {
            var tmp = Obj[Index];
            return tmp;
        }

        /// <summary>
        /// Name is passed unchanged to DoSavepoint; RollbackToSavepoint and ReleaseSavepoint below
        /// take a name in the same way and forward it to their Do-prefixed methods.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void Savepoint(DBAccessUtilsFactory Self, TDATransaction Obj, [In] string Name)
        {
            Obj.DoSavepoint(Name);
        }

        [TMethod(MethodKind.mkStatic)]
        public static void RollbackToSavepoint(DBAccessUtilsFactory Self, TDATransaction Obj, [In] string Name)
        {
            Obj.DoRollbackToSavepoint(Name);
        }

        [TMethod(MethodKind.mkStatic)]
        public static void ReleaseSavepoint(DBAccessUtilsFactory Self, TDATransaction Obj, [In] string Name)
        {
            Obj.DoReleaseSavepoint(Name);
        }

        /// <summary>
        /// Calls the Do-prefixed CommitRetaining member; RollbackRetaining below does the same for
        /// rollback.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void CommitRetaining(DBAccessUtilsFactory Self, TDATransaction Obj)
        {
            Obj.DoCommitRetaining();
        }

        [TMethod(MethodKind.mkStatic)]
        public static void RollbackRetaining(DBAccessUtilsFactory Self, TDATransaction Obj)
        {
            Obj.DoRollbackRetaining();
        }

        /// <summary>
        /// GainTransaction and ReleaseTransaction forward to the transaction with no checks or
        /// counting here.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void GainTransaction(DBAccessUtilsFactory Self, TDATransaction Obj)
        {
            Obj.GainTransaction();
        }

        [TMethod(MethodKind.mkStatic)]
        public static void ReleaseTransaction(DBAccessUtilsFactory Self, TDATransaction Obj)
        {
            Obj.ReleaseTransaction();
        }

        /// <summary>
        /// NeedCommit is passed through unchanged.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void AutoCommitTransaction(DBAccessUtilsFactory Self, TDATransaction Obj, bool NeedCommit)
        {
            Obj.AutoCommitTransaction(NeedCommit);
        }

        /// <summary>
        /// Only SQL commands have this forwarder; there is no dataset or Component overload of
        /// Disconnect.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void Disconnect(DBAccessUtilsFactory Self, TCustomDASQL Obj)
        {
            Obj.Disconnect();
        }

        /// <summary>
        /// Reads FSQLGenerator from FDataSetService without the Assert that GetUpdater uses, so the
        /// service must already exist.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TDASQLGenerator SQLGenerator(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.FDataSetService.FSQLGenerator;
            return tmp;
        }

        /// <summary>
        /// Returns the connection's FSQLs list itself, not a copy made here.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TDAList GetSQLs(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.FSQLs;
            return tmp;
        }

        /// <summary>
        /// Asserts the service exists, then lets it fill KeyAndDataFields through the out
        /// parameter; ForceUseAllKeyFields is passed through unchanged.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void GetKeyAndDataFields(DBAccessUtilsFactory Self, TCustomDADataSet Obj,
          [Out] out TKeyAndDataFields KeyAndDataFields, [In] bool ForceUseAllKeyFields)
        {
            Assert(Obj.FDataSetService != null, 15503);
            Obj.FDataSetService.GetKeyAndDataFields(out KeyAndDataFields, ForceUseAllKeyFields);
        }

        /// <summary>
        /// Tests with is, checking dataset first and then SQL command.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static bool GetLockDebug(DBAccessUtilsFactory Self, Component Obj)
        {
            bool tmp;
            if (Obj is TCustomDADataSet)
                tmp = (Obj as TCustomDADataSet).FLockDebug;
            else
            if (Obj is TCustomDASQL)
                tmp = (Obj as TCustomDASQL).FLockDebug;
            else
            {
                // False is assigned before the failing Assert, so the method still returns a
                // defined value if AssertFailure returns.
                tmp = false;
                Assert(false, "Obj is " + ClassNameOf(Obj), 15517);
            }
            return tmp;
        }

        /// <summary>
        /// Uses MemUtils.IsClass against each factory prototype rather than is, and, unlike most
        /// setters here, makes no null check on Obj first. For any other class the value is not
        /// stored.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetLockDebug(DBAccessUtilsFactory Self, Component Obj, bool Value)
        {
            if (MemUtils.IsClass(Obj, TCustomDADataSet.CustomDataSetFactory.Prototype))
                (Obj as TCustomDADataSet).FLockDebug = Value;
            else
            if (MemUtils.IsClass(Obj, TCustomDASQL.DASQLClass.Prototype))
                (Obj as TCustomDASQL).FLockDebug = Value;
            else
                Assert(false, "Obj is " + ClassNameOf(Obj), 15529);
        }

        /// <summary>
        /// Two FOwner overloads differ in both parameter and return type: connection options give
        /// back their connection, dataset options their dataset, read from each object's FOwner
        /// field.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCustomDAConnection FOwner(DBAccessUtilsFactory Self, TDAConnectionOptions Obj)
        {
            var tmp = Obj.FOwner;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static TCustomDADataSet FOwner(DBAccessUtilsFactory Self, TDADataSetOptions Obj)
        {
            var tmp = Obj.FOwner;
            return tmp;
        }

        /// <summary>
        /// Returns the class reference from the connection's SQLMonitorClass; the TAliasType
        /// attribute marks the return as the ClassReference alias type.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference SQLMonitorClass(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.SQLMonitorClass();
            return tmp;
        }

        /// <summary>
        /// Returns the dialog metaclass the connection reports, not a dialog instance.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCustomConnectDialog.DialogMetaclass ConnectDialogClass(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.ConnectDialogClass();
            return tmp;
        }

        /// <summary>
        /// Calls CheckDataSetService before FDataSetService is dereferenced, whereas the other
        /// service accessors only assert that the field is non-null.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static string QuoteName(DBAccessUtilsFactory Self, TCustomDADataSet Obj, [In] string AName)
        {
            Obj.CheckDataSetService();
            var tmp = Obj.FDataSetService.QuoteName(AName);
            return tmp;
        }

        /// <summary>
        /// Event defaults to null, so a client can be registered without a callback;
        /// UnRegisterClient below takes only the client object.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void RegisterClient(DBAccessUtilsFactory Self, TCustomDAConnection Obj, object Client,
          [DefaultParameterValue(null)] TConnectChangeEvent Event)
        {
            Obj.RegisterClient(Client, Event);
        }

        [TMethod(MethodKind.mkStatic)]
        public static void UnRegisterClient(DBAccessUtilsFactory Self, TCustomDAConnection Obj, object Client)
        {
            Obj.UnRegisterClient(Client);
        }

        /// <summary>
        /// Checks Obj first and then its service, in that order, since the second check reads a
        /// field of Obj.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCRFieldDesc GetIdentityField(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            Assert(Obj != null, 15575);
            Assert(Obj.FDataSetService != null, 15576);
            var tmp = Obj.FDataSetService.FIdentityField;
            return tmp;
        }

        /// <summary>
        /// Both branches use IsClass, with the SQL command tested before the dataset.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TStrings GetSQL(DBAccessUtilsFactory Self, Component Obj)
        {
            TStrings tmp = null;
            Assert(Obj != null, 15583);
            if (MemUtils.IsClass(Obj, TCustomDASQL.DASQLClass.Prototype))
                tmp = (Obj as TCustomDASQL).SQL;
            else
            if (MemUtils.IsClass(Obj, TCustomDADataSet.CustomDataSetFactory.Prototype))
                tmp = (Obj as TCustomDADataSet).SQL;
            else
                Assert(false, ClassNameOf(Obj), 15590);
            // Stays null when Obj matched neither class and AssertFailure returned.
            return tmp;
        }

        /// <summary>
        /// Uses is rather than IsClass and assigns through the SQL property, so the component's
        /// setter decides how Value is taken in.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetSQL(DBAccessUtilsFactory Self, Component Obj, TStrings Value)
        {
            Assert(Obj != null, 15595);
            if (Obj is TCustomDASQL)
                (Obj as TCustomDASQL).SQL = Value;
            else
            if (Obj is TCustomDADataSet)
                (Obj as TCustomDADataSet).SQL = Value;
            else
                Assert(false, ClassNameOf(Obj), 15602);
        }

        /// <summary>
        /// Returns FinalSQL, not the SQL list text that GetSQL exposes.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static string GetSQLText(DBAccessUtilsFactory Self, Component Obj)
        {
            var tmp = default(string);
            Assert(Obj != null, 15607);
            if (MemUtils.IsClass(Obj, TCustomDASQL.DASQLClass.Prototype))
                tmp = (Obj as TCustomDASQL).FinalSQL;
            else
            if (MemUtils.IsClass(Obj, TCustomDADataSet.CustomDataSetFactory.Prototype))
                tmp = (Obj as TCustomDADataSet).FinalSQL;
            else
                Assert(false, ClassNameOf(Obj), 15614);
            // Stays null, the default for string, when no branch matched.
            return tmp;
        }

        /// <summary>
        /// Sets the lock flags before replacing SQL.Text, so they are in effect while the text is
        /// assigned, and clears both in finally even if the assignment throws. They are reset to
        /// false, not to their earlier values.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetSQLText(DBAccessUtilsFactory Self, Component Obj, [In] string SQLText, [In] bool LockScanParams,
          [In] bool LockMacros)
        {
            Assert(Obj != null, 15620);
            // For a dataset, the method calls itself with the dataset's FCommand, so the text and
            // flags go through the SQL-command branch above; for example, a query dataset lands in
            // that branch on the second call.
            if (MemUtils.IsClass(Obj, TCustomDASQL.DASQLClass.Prototype))
                try
                {
                    (Obj as TCustomDASQL).FLockMacros = LockMacros;
                    (Obj as TCustomDASQL).FLockScanParams = LockScanParams;
                    (Obj as TCustomDASQL).SQL.Text = SQLText;
                }
                finally
                {
                    (Obj as TCustomDASQL).FLockMacros = false;
                    (Obj as TCustomDASQL).FLockScanParams = false;
                }
            else
            if (MemUtils.IsClass(Obj, TCustomDADataSet.CustomDataSetFactory.Prototype))
                SetSQLText(Self, (Obj as TCustomDADataSet).FCommand, SQLText, LockScanParams, LockMacros);
            else
                Assert(false, ClassNameOf(Obj), 15635);
        }

        /// <summary>
        /// Returns the Params of whichever class matched, SQL command first; it is null when
        /// neither matched.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TDAParams GetParams(DBAccessUtilsFactory Self, Component Obj)
        {
            var tmp = default(TDAParams);
            Assert(Obj != null, 15641);
            if (MemUtils.IsClass(Obj, TCustomDASQL.DASQLClass.Prototype))
                tmp = (Obj as TCustomDASQL).Params;
            else
            if (MemUtils.IsClass(Obj, TCustomDADataSet.CustomDataSetFactory.Prototype))
                tmp = (Obj as TCustomDADataSet).Params;
            else
                Assert(false, ClassNameOf(Obj), 15648);
            return tmp;
        }

        /// <summary>
        /// Dispatches to the matching class's Execute.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void Execute(DBAccessUtilsFactory Self, Component Obj)
        {
            Assert(Obj != null, 15653);
            if (MemUtils.IsClass(Obj, TCustomDASQL.DASQLClass.Prototype))
                (Obj as TCustomDASQL).Execute();
            else
            if (MemUtils.IsClass(Obj, TCustomDADataSet.CustomDataSetFactory.Prototype))
                (Obj as TCustomDADataSet).Execute();
            else
                Assert(false, ClassNameOf(Obj), 15660);
        }

        /// <summary>
        /// Accepts only datasets: a TCustomDASQL fails the second Assert instead of being executed,
        /// unlike in Execute above.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void Open(DBAccessUtilsFactory Self, Component Obj)
        {
            Assert(Obj != null, 15665);
            Assert(Obj is TCustomDADataSet, 15666);
            (Obj as TCustomDADataSet).Open();
        }

        /// <summary>
        /// Gives 0 when Obj matched neither class.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static int GetRowsAffected(DBAccessUtilsFactory Self, Component Obj)
        {
            var tmp = 0;
            Assert(Obj != null, 15673);
            if (MemUtils.IsClass(Obj, TCustomDASQL.DASQLClass.Prototype))
                tmp = (Obj as TCustomDASQL).RowsAffected;
            else
            if (MemUtils.IsClass(Obj, TCustomDADataSet.CustomDataSetFactory.Prototype))
                tmp = (Obj as TCustomDADataSet).RowsAffected;
            else
                Assert(false, ClassNameOf(Obj), 15680);
            return tmp;
        }

        /// <summary>
        /// Forwards to the dataset's GetUpdateSQLStatementTypes.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TStatementTypes GetUpdateSQLStatementTypes(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.GetUpdateSQLStatementTypes();
            return tmp;
        }

        /// <summary>
        /// Resolves the SQL text for one statement type. Example: if an UpdateObject is assigned
        /// and already has an object for the statement, null is returned at once. If it has none
        /// and its GetSQLIndex returns null, the dataset's own GetUpdateSQLIndex is used.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TStrings GetUpdateSQLIndex(DBAccessUtilsFactory Self, TCustomDADataSet Obj, TStatementType StatementType)
        {
            TStrings tmp = null;
            if (Obj.UpdateObject != null)
            {
                // An object registered for this statement wins over any SQL text, so null is
                // returned here without consulting the dataset.
                if (Obj.UpdateObject.GetObjectIndex((sbyte)StatementType) != null)
                    return tmp;
                tmp = Obj.UpdateObject.GetSQLIndex((sbyte)StatementType);
            }
            // Reached both when there is no UpdateObject and when the UpdateObject supplies no
            // text; StatementType is cast to sbyte, the type that both index methods take.
            if (tmp == null)
                tmp = Obj.GetUpdateSQLIndex((sbyte)StatementType);
            return tmp;
        }

        /// <summary>
        /// RenamePrefix may be omitted; the parsed string comes straight from the command's
        /// ParseSQL, which also receives Params.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static string ParseSQL(DBAccessUtilsFactory Self, TCustomDASQL Obj, [In] string SQL, TDAParams Params,
          [DefaultParameterValue("")] string RenamePrefix)
        {
            var tmp = Obj.ParseSQL(SQL, Params, RenamePrefix);
            return tmp;
        }

        /// <summary>
        /// Asks the command to create a params object and returns it; this class keeps no reference
        /// to it.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TDAParams CreateParamsObject(DBAccessUtilsFactory Self, TCustomDASQL Obj)
        {
            var tmp = Obj.CreateParamsObject();
            return tmp;
        }

        /// <summary>
        /// SetChildren defaults to true. A dataset goes through TComponentHelper.SetDesigning,
        /// while an SQL command uses its own SetDesigning. Any other class only reaches the Assert.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetDesigning(DBAccessUtilsFactory Self, Component Obj, bool Value,
          [DefaultParameterValue(true)] bool SetChildren)
        {
            if (Obj is TCustomDADataSet)
                TComponentHelper.SetDesigning(Obj as TCustomDADataSet, Value, SetChildren);
            else
            if (Obj is TCustomDASQL)
                (Obj as TCustomDASQL).SetDesigning(Value, SetChildren);
            else
                Assert(false, ClassNameOf(Obj), 15718);
        }

        /// <summary>
        /// GetIRecordSet returns the field as stored; CheckIRecordSet below is the separate call on
        /// the dataset's own check method.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCRRecordSet GetIRecordSet(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.FIRecordSet;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static void CheckIRecordSet(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            Obj.CheckIRecordSet();
        }

        /// <summary>
        /// GetICommand overloads read the FICommand field of a dataset or an SQL command directly.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCRCommand GetICommand(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.FICommand;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static TCRCommand GetICommand(DBAccessUtilsFactory Self, TCustomDASQL Obj)
        {
            var tmp = Obj.FICommand;
            return tmp;
        }

        /// <summary>
        /// Asserts the service exists before returning its FUpdater.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TDADataSetUpdater GetUpdater(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            Assert(Obj.FDataSetService != null, 15743);
            var tmp = Obj.FDataSetService.FUpdater;
            return tmp;
        }

        /// <summary>
        /// Returns FDataSetService with no check, so callers see the field exactly as it is,
        /// including when it is null.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TDADataSetService GetDataSetService(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.FDataSetService;
            return tmp;
        }

        /// <summary>
        /// Returns the factory types the update-SQL object reports, not instances of them;
        /// GetSQLClass below does the same for the SQL class.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCustomDADataSet.CustomDataSetFactory GetDataSetClass(DBAccessUtilsFactory Self, TCustomDAUpdateSQL Obj)
        {
            var tmp = Obj.DataSetClass();
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static TCustomDASQL.DASQLClass GetSQLClass(DBAccessUtilsFactory Self, TCustomDAUpdateSQL Obj)
        {
            var tmp = Obj.SQLClass();
            return tmp;
        }

        /// <summary>
        /// Reads the macros object's FParserClass field directly.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TSQLParser.SqlParserClass GetParserClass(DBAccessUtilsFactory Self, TMacros Obj)
        {
            var tmp = Obj.FParserClass;
            return tmp;
        }

        /// <summary>
        /// Forwards to the dialog's SaveServerListToRegistry.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SaveServerListToRegistry(DBAccessUtilsFactory Self, TCustomConnectDialog Obj)
        {
            Obj.SaveServerListToRegistry();
        }

        /// <summary>
        /// Writes FConnection directly, bypassing any Connection property.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetConnection(DBAccessUtilsFactory Self, TCustomConnectDialog Obj, TCustomDAConnection Value)
        {
            Obj.FConnection = Value;
        }

        /// <summary>
        /// Goes through the UseServerHistory property, unlike the field writes around it.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void SetUseServerHistory(DBAccessUtilsFactory Self, TCustomConnectDialog Obj, bool Value)
        {
            Obj.UseServerHistory = Value;
        }

        /// <summary>
        /// Direct FNeedConnect field read; SetNeedConnect below writes the same field.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static bool GetNeedConnect(DBAccessUtilsFactory Self, TCustomConnectDialog Obj)
        {
            var tmp = Obj.FNeedConnect;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static void SetNeedConnect(DBAccessUtilsFactory Self, TCustomConnectDialog Obj, bool Value)
        {
            Obj.FNeedConnect = Value;
        }

        /// <summary>
        /// IsQuery defaults to false. Both overloads call InternalCreateProcCall with Name and
        /// NeedDescribe unchanged.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void CreateProcCall(DBAccessUtilsFactory Self, TCustomDASQL Obj, [In] string Name, bool NeedDescribe,
          [DefaultParameterValue(false)] bool IsQuery)
        {
            Obj.InternalCreateProcCall(Name, NeedDescribe, IsQuery);
        }

        [TMethod(MethodKind.mkStatic)]
        public static void CreateProcCall(DBAccessUtilsFactory Self, TCustomDADataSet Obj, [In] string Name, bool NeedDescribe,
          [DefaultParameterValue(false)] bool IsQuery)
        {
            Obj.InternalCreateProcCall(Name, NeedDescribe, IsQuery);
        }

        /// <summary>
        /// Returns the connection's FCommand field.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCustomDASQL GetCommand(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.FCommand;
            return tmp;
        }

        /// <summary>
        /// Reads the FStreamedConnected field, not the connection's current connected state.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static bool GetStreamedConnected(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            var tmp = Obj.FStreamedConnected;
            return tmp;
        }

        /// <summary>
        /// Calls the connection's Loaded directly, outside the normal streaming sequence.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void Loaded(DBAccessUtilsFactory Self, TCustomDAConnection Obj)
        {
            Obj.Loaded();
        }

        /// <summary>
        /// Reads the param's AsCursor property.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCRCursor GetAsCursor(DBAccessUtilsFactory Self, TDAParam Obj)
        {
            var tmp = Obj.AsCursor;
            return tmp;
        }

        /// <summary>
        /// Cursor is read and written through the dataset's property, so SetCursor below runs the
        /// property setter.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TCRCursor GetCursor(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.Cursor;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static void SetCursor(DBAccessUtilsFactory Self, TCustomDADataSet Obj, TCRCursor Value)
        {
            Obj.Cursor = Value;
        }

        /// <summary>
        /// FetchAll is read and written through the dataset's property.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static bool GetFetchAll(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.FetchAll;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static void SetFetchAll(DBAccessUtilsFactory Self, TCustomDADataSet Obj, bool Value)
        {
            Obj.FetchAll = Value;
        }

        /// <summary>
        /// KeyFields is passed as a string through the dataset's property in both directions.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static string GetKeyFields(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.KeyFields;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static void SetKeyFields(DBAccessUtilsFactory Self, TCustomDADataSet Obj, [In] string Value)
        {
            Obj.KeyFields = Value;
        }

        /// <summary>
        /// Info is passed by ref so the dataset's QuickOpen can fill it. The second argument is
        /// always false here, and callers cannot choose it.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void QuickOpen(DBAccessUtilsFactory Self, TCustomDADataSet Obj, ref TQuickOpenInfo Info)
        {
            Obj.QuickOpen(ref Info, false);
        }

        /// <summary>
        /// Takes a TQuickOpenInfo of the type QuickOpen fills and always passes true as the second
        /// argument to the dataset's Restore.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static void Restore(DBAccessUtilsFactory Self, TCustomDADataSet Obj, [In] TQuickOpenInfo Info)
        {
            Obj.Restore(Info, true);
        }

        /// <summary>
        /// LockMode is read and written through the dataset's property.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static TLockMode GetLockMode(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.LockMode;
            return tmp;
        }

        [TMethod(MethodKind.mkStatic)]
        public static void SetLockMode(DBAccessUtilsFactory Self, TCustomDADataSet Obj, [In] TLockMode Value)
        {
            Obj.LockMode = Value;
        }

        /// <summary>
        /// Returns the FLastInsertId field as a 64-bit value with no conversion.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static long GetLastInsertId(DBAccessUtilsFactory Self, TCustomDADataSet Obj)
        {
            var tmp = Obj.FLastInsertId;
            return tmp;
        }

        /// <summary>
        /// Instance-level helpers delegate to TObjectHelper with this.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// Returns the runtime class reference of this instance, marked as the ClassReference alias
        /// type.
        /// </summary>
        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            var tmp = TObjectHelper.ClassType(this);
            return tmp;
        }

        /// <summary>
        /// These class-level queries are the only static methods here that use Self: they hand the
        /// class reference to TObjectHelper, so the result describes whatever reference was passed.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static string ClassName(DBAccessUtilsFactory Self)
        {
            var tmp = TObjectHelper.ClassName(Self);
            return tmp;
        }

        /// <summary>
        /// Compares Name with Self's class name through TObjectHelper.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static bool ClassNameIs(DBAccessUtilsFactory Self, [In] string Name)
        {
            var tmp = TObjectHelper.ClassNameIs(Self, Name);
            return tmp;
        }

        /// <summary>
        /// Returns the parent class reference of Self.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(DBAccessUtilsFactory Self)
        {
            var tmp = TObjectHelper.ClassParent(Self);
            return tmp;
        }

        /// <summary>
        /// Returns the Type that TObjectHelper associates with Self.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static Type ClassInfo(DBAccessUtilsFactory Self)
        {
            var tmp = TObjectHelper.ClassInfo(Self);
            return tmp;
        }

        /// <summary>
        /// True when Self descends from AClass, as determined by TObjectHelper.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static bool InheritsFrom(DBAccessUtilsFactory Self, ClassReference AClass)
        {
            var tmp = TObjectHelper.InheritsFrom(Self, AClass);
            return tmp;
        }

        /// <summary>
        /// Looks up a method of Self by name and returns it as a MemberInfo.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static MemberInfo MethodAddress(DBAccessUtilsFactory Self, [In] string AName)
        {
            var tmp = TObjectHelper.MethodAddress(Self, AName);
            return tmp;
        }

        /// <summary>
        /// Reverse of MethodAddress: it maps a MemberInfo back to its name.
        /// </summary>
        [TMethod(MethodKind.mkStatic)]
        public static string MethodName(DBAccessUtilsFactory Self, MemberInfo ACode)
        {
            var tmp = TObjectHelper.MethodName(Self, ACode);
            return tmp;
        }

        /// <summary>
        /// Instance lookup of a field by name through TObjectHelper.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            var tmp = TObjectHelper.FieldAddress(this, AName);
            return tmp;
        }

        /// <summary>
        /// Message is passed by ref, so the handler TObjectHelper reaches can replace it.
        /// </summary>
        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        /// <summary>
        /// Class reference for TDBAccessUtils; its instances are the Self values that the static
        /// accessors receive.
        /// </summary>
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class DBAccessUtilsFactory : Elrevia.Delphi.ClassReference
        {
            /// <summary>
            /// The single shared reference. DefaultInstance, Prototype and sharedInstance all
            /// return this same object.
            /// </summary>
            public static DBAccessUtilsFactory Instance;
            public static DBAccessUtilsFactory DefaultInstance => Instance;
            public static DBAccessUtilsFactory Prototype => Instance;
            public static DBAccessUtilsFactory sharedInstance => Instance;
            /// <summary>
            /// Every factory, not only Instance, points at TDBAccessUtils through
            /// FInstanceTypeHandle.
            /// </summary>
            public DBAccessUtilsFactory()
            {
                FInstanceTypeHandle = typeof(TDBAccessUtils).TypeHandle;
            }
            /// <summary>
            /// Instance is assigned before TDBAccessUtils's class constructor is forced, so that
            /// constructor already sees a non-null Instance.
            /// </summary>
            static DBAccessUtilsFactory()
            {
                Instance = new DBAccessUtilsFactory();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDBAccessUtils).TypeHandle);
            }
        }
    } // TDBAccessUtils

} // namespace Devart.Dac
