/*
 * Builds the ODBC connection string for Access database files and stores the Access-only options.
 * SetProp and GetProp map code 38 to the database path and codes 2001 to 2003 to the system
 * database, extended ANSI SQL and exclusive lock; other codes go to the base. GetConnectionString
 * reads those fields to pick a driver name and append options. Assign copies all four fields after
 * the base copy.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System;
using Devart.Dac;
using Devart.AccessDac.Units;
using Devart.Dac.Units;
using Devart.ODBCDac;
namespace Devart.AccessDac
{
    [TUnitName("Devart.AccessDac.AccessClassesUni")]
    public partial class TAccessConnection : TODBCConnection
    {
        /// <summary>
        /// Path of the database file; its directory also becomes DefaultDir.
        /// </summary>
        internal String FDatabase;
        /// <summary>
        /// Optional path of a system database; it is appended only when non-empty.
        /// </summary>
        internal String FSystemDatabase;
        internal bool FExtendedAnsiSQL;
        internal bool FExclusiveLock;
        protected internal override System.String GetConnectionString()
        {
            System.String Result;
            String Db;
            // ExtractFilePath keeps the trailing separator, so "C:\data\app.mdb" gives "C:\data\".
            // A bare file name gives an empty DefaultDir.
            Db = SysUtils.ExtractFilePath(FDatabase);
            // If IsDriverPresent finds the driver whose name lists both .mdb and .accdb, that name
            // is used; otherwise the name that lists only .mdb is used.
            if (IsDriverPresent("Microsoft Access Driver (*.mdb, *.accdb)")) {
                Result = CRFunctions._Format("DRIVER={Microsoft Access Driver (*.mdb, *.accdb)};DefaultDir=%s;DBQ=%s;UID=%s;PWD=%s", new object[] {Db, FDatabase, FUsername, FPassword});
            }
            else {
                Result = CRFunctions._Format("DRIVER={Microsoft Access Driver (*.mdb)};DefaultDir=%s;DBQ=%s;UID=%s;PWD=%s", new object[] {Db, FDatabase, FUsername, FPassword});
            }
            // Options follow the base string in a fixed order (Exclusive, then SystemDB, then
            // ExtendedAnsiSQL), each as its own semicolon-separated pair.
            if (FExclusiveLock) {
                Result = Result + ";Exclusive=1";
            }
            if (!String.IsNullOrEmpty(FSystemDatabase)) {
                Result = Result + ";SystemDB=" + FSystemDatabase;
            }
            if (FExtendedAnsiSQL) {
                Result = Result + ";ExtendedAnsiSQL=1";
            }
            return Result;
        }
        /// <summary>
        /// This override and IsEmptyStringAllowed both answer false for every Access connection.
        /// </summary>
        protected internal override bool IsCommentAllowed()
        {
            bool Result = false;
            return Result;
        }
        protected internal override bool IsEmptyStringAllowed()
        {
            bool Result = false;
            return Result;
        }
        public override TCRCommand.CommandFactory GetCommandClass()
        {
            TCRCommand.CommandFactory Result = TAccessCommand.CommandFactory.Instance;
            return Result;
        }
        public override bool SetProp(int Prop, [In] [Variant] object Value)
        {
            bool Result = true;
            switch (Prop) {
                case 38 : FDatabase = Convert.ToString(Value); break;
                case 2001 : FSystemDatabase = Convert.ToString(Value); break;
                case 2002 : FExtendedAnsiSQL = Convert.ToBoolean(Value); break;
                case 2003 : FExclusiveLock = Convert.ToBoolean(Value); break;
                default: Result = base.SetProp(Prop, Value); break;
            }
            return Result;
        }
        public override bool GetProp(int Prop, [Variant] ref object Value)
        {
            bool Result = true;
            switch (Prop) {
                case 38 : Value = FDatabase; break;
                // Code 40 always reads as the byte 255. SetProp has no case for it, so setting
                // code 40 falls through to the base.
                case 40 : Value = (byte)255; break;
                case 2001 : Value = FSystemDatabase; break;
                case 2002 : Value = FExtendedAnsiSQL; break;
                case 2003 : Value = FExclusiveLock; break;
                default: Result = base.GetProp(Prop, ref Value); break;
            }
            return Result;
        }
        public override void Assign(TCRConnection Source)
        {
            base.Assign(Source);
            FDatabase = ((Source as TAccessConnection).FDatabase);
            FSystemDatabase = ((Source as TAccessConnection).FSystemDatabase);
            FExtendedAnsiSQL = ((Source as TAccessConnection).FExtendedAnsiSQL);
            FExclusiveLock = ((Source as TAccessConnection).FExclusiveLock);
        }
        static TAccessConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.AccessDac.Units.AccessClassesUni).TypeHandle);
        }
        public TAccessConnection()
        {
        }
    } // TAccessConnection
}
