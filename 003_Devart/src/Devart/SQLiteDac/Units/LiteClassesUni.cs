/*
 * Holds the shared state of the SQLite classes unit: property code constants, a connection
 * counter, a critical section and one TSQLiteInfo instance. The static constructor first forces
 * the static constructors of the units it depends on. It then registers Finalization and calls
 * InitializeClasses, which builds the lock and the info object. Finalization frees those same two
 * objects, so it only works once InitializeClasses has created them.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
using Devart.SQLiteDac.Units;

namespace Devart.SQLiteDac.Units {
  public sealed partial class LiteClassesUni {
    /// <summary>
    /// Set to zero by InitializeClasses; nothing in this file changes it after that.
    /// </summary>
    internal static int ActiveConnectionsCount;
    #region Constants
    /// <summary>
    /// Base for the property codes below, each of which is prLiteBase plus a small offset from 1 to
    /// 13; 1009 is not among them.
    /// </summary>
    public const ushort prLiteBase = 1000;
    public const ushort prUseUnicode = 1001;
    public const ushort prClientLibrary = 1002;
    public const ushort prDumpData = 1003;
    public const ushort prEncryptionKey = 1004;
    public const ushort prASCIIDataBase = 1005;
    public const ushort prEnableSharedCache = 1006;
    public const ushort prBusyTimeout = 1007;
    public const ushort prReadUncommitted = 1008;
    public const ushort prDefaultCollations = 1010;
    public const ushort prDateFormat = 1011;
    public const ushort prTimeFormat = 1012;
    public const ushort prForeignKeys = 1013;
    public const ushort dsMaxStringSize = 8192;
    public const ushort DefaultStringFieldLength = 4095;
    #endregion Constants

    /// <summary>
    /// Private class with one field of each listed type and no methods, so these types are only
    /// named from here.
    /// </summary>
    private class ClassesTypeRefs
    {
      TSQLiteConnection TSQLiteConnection;
      TSQLiteTransaction TSQLiteTransaction;
      TSQLiteTypes TSQLiteTypes;
      TSQLiteCommand TSQLiteCommand;
      TSQLiteRecordSet TSQLiteRecordSet;
      TSQLiteTableInfo TSQLiteTableInfo;
      TColumnInfo TColumnInfo;
      TIndexColumnInfo TIndexColumnInfo;
      TIndexType TIndexType;
      TIndexInfo TIndexInfo;
      TTableMembers TTableMembers;
      TSQLiteMetaData TSQLiteMetaData;
      TSQLiteLoader TSQLiteLoader;
    }
    #region Variables
    /// <summary>
    /// Created in InitializeClasses and freed in Finalization; being internal, it can only be
    /// reached from this assembly.
    /// </summary>
    internal static TCriticalSection hLockConnectCount;
    /// <summary>
    /// Single shared instance, created with a null argument in InitializeClasses; the field still
    /// points at the freed object after Finalization, so it must not be used past that point.
    /// </summary>
    public static TSQLiteInfo SQLiteInfo;
    #endregion Variables

    /// <summary>
    /// The RunClassConstructor calls make every listed unit finish its own static setup before this
    /// unit builds its state. The runtime runs each static constructor at most once, so calls for
    /// units that are already initialized do nothing.
    /// </summary>
    static LiteClassesUni()
    {
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.FMTBcd).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteFunctionUni).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteCallUni).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteErrorUni).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteParserUni).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteCollationUni).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Math).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(LiteConstsUni).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
      System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
      Elrevia.Delphi.Units.System.AddFinalization(Finalization);
      InitializeClasses();
    }

    /// <summary>
    /// Frees the critical section first and then SQLiteInfo; neither field is cleared afterwards.
    /// </summary>
    public static void Finalization() {
      try {
        hLockConnectCount.Free();
        SQLiteInfo.Free();
      } finally {
      }
    }

    /// <summary>
    /// Meant to run once, from the static constructor. Calling it again would reset the counter to
    /// zero and replace the lock and SQLiteInfo with new objects without freeing the old ones.
    /// </summary>
    public static void InitializeClasses() {
      ActiveConnectionsCount = 0;
      hLockConnectCount = new TCriticalSection();
      LiteClassesUni.SQLiteInfo = new TSQLiteInfo(null);
    }
  }
}
