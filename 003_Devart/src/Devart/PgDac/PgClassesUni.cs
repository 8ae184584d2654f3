/*
 * Defines a PostgreSQL cursor that owns one statement handle and tracks a fetch state, plus a
 * field descriptor that records a table OID and a column number. The cursor's handle is created
 * and released through paired calls, and is freed again on disposal if it is still set. Both types
 * force the PgClassesUni class constructor to run first.
 */
namespace Devart.PgDac
{
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using Devart.Dac;
    using Devart.PgDac.Units;
    using Elrevia.Delphi;

    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgCursor : TCRCursor
    {
        internal TPgSQLStatement FStmtHandle;

        internal void CreateStatement()
        {
            this.FStmtHandle = new TPgSQLStatement();
        }

        /// <summary>
        /// Expects a handle from CreateStatement, because Free is called with no null check;
        /// clearing the field afterwards lets Dispose skip it.
        /// </summary>
        internal void FreeStatement()
        {
            this.FStmtHandle.Free();
            this.FStmtHandle = null;
        }

        public TPgCursor()
        {
        }

        /// <summary>
        /// The Disposed_ flag turns repeat calls into no-ops, and the handle is freed before base
        /// cleanup runs.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                if (FStmtHandle != null) FStmtHandle.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        protected internal TCursorState FState;

        protected internal virtual void SetState(TCursorState Value)
        {
            this.FState = Value;
        }

        public override bool CanFetch()
        {
            // Fetching is allowed only for numeric states 1 through 9; 0 and any value of 10 or
            // more return false.
            return ((int)(this.FState) > 0) && ((int)(this.FState) < 10);
        }

        static TPgCursor()
        {
            // Makes sure the PgClassesUni class constructor has run before this type is used.
            RuntimeHelpers.RunClassConstructor(typeof(PgClassesUni).TypeHandle);
        }
        #region Property controllers

        [Browsable(false)]
        public TCursorState State
        {
            get
            {
                return FState;
            }
            set
            {
                SetState(value);
            }
        }

        #endregion
    }
    [TUnitName("Devart.PgDac.PgClassesUni")]
    public partial class TPgSQLFieldDesc : TCRFieldDesc
    {
        internal bool FIsTextMode;

        internal int FTableOID;

        internal short FTableCol;

        static TPgSQLFieldDesc()
        {
            RuntimeHelpers.RunClassConstructor(typeof(PgClassesUni).TypeHandle);
        }
        #region Property controllers

        /// <summary>
        /// Plain storage with no validation; any integer is accepted.
        /// </summary>
        [Browsable(false)]
        public int TableOID
        {
            get
            {
                return this.FTableOID;
            }
            set
            {
                this.FTableOID = value;
            }
        }

        [Browsable(false)]
        public short TableCol
        {
            get
            {
                return this.FTableCol;
            }
            set
            {
                this.FTableCol = value;
            }
        }

        #endregion

        public TPgSQLFieldDesc()
            : base()
        {
        }
    }
}
