using System;
using System.IO;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>
    /// Progress kind.
    /// </summary>
    public enum ProgressKind : byte
    {
        /// <summary>
        /// Byte-backed, so any stored value must fit in 0..255. Only the zero value is defined, and
        /// a default-initialised field already holds it.
        /// </summary>
        Default = 0
    }

    /// <summary>
    /// Search kind.
    /// </summary>
    public enum SearchKind : byte
    {
        Default = 0
    }

    /// <summary>
    /// Login event handler.
    /// </summary>
    public delegate bool DatabaseLoginHandler(string ADatabaseName, ref string AUserName, ref string APassword);

    /// <summary>
    /// Update state of a record.
    /// </summary>
    public enum UpdateRecordType : byte
    {
        /// <summary>
        /// Record was modified.
        /// </summary>
        rtModified = 0,

        /// <summary>
        /// Record was inserted.
        /// </summary>
        rtInserted = 1,

        /// <summary>
        /// Record was deleted.
        /// </summary>
        rtDeleted = 2,

        /// <summary>
        /// Record is unmodified.
        /// </summary>
        rtUnmodified = 3
    }

    /// <summary>
    /// Resync mode.
    /// </summary>
    public enum ResyncModeKind : byte
    {
        /// <summary>
        /// Being zero, rmExact is what an unassigned field of this type holds.
        /// </summary>
        rmExact = 0,

        rmCenter = 1
    }

    /// <summary>
    /// Login event handler with a read-only user name flag.
    /// </summary>
    public delegate bool DatabaseLoginWithReadOnlyHandler(string ADatabaseName, ref string AUserName, ref string APassword, bool NameReadOnly);

    /// <summary>
    /// Credentials request handler.
    /// </summary>
    public delegate bool CredentialsRequestHandler(ref string AUserName, ref string APassword);

    /// <summary>
    /// Index changed handler.
    /// </summary>
    public delegate void IndexChangedHandler(int CurIndex);

    /// <summary>
    /// Session event handler.
    /// </summary>
    public delegate bool SessionValidationHandler(IDBSession ASession);

    /// <summary>
    /// LayoutKind.Auto lets the runtime reorder and pack fields. This struct, and every struct
    /// below, therefore has no fixed byte layout and cannot be marshalled to unmanaged code or
    /// written out field by field.
    /// </summary>
    [StructLayout(LayoutKind.Auto)]
    internal struct FilerState
    {
        public TFiler Filer;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FoldAnimationState
    {
        public bool Show;
        /// <summary>
        /// Arrays are references, so copying this struct shares these arrays rather than
        /// duplicating them.
        /// </summary>
        public int[] HideShow;
        public TPoint Position;
        public int[] UnfoldAnimationStyle;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FilerContext
    {
        public TFiler Filer;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ScrollButtonState
    {
        public TActionClientItem LastItem;
        public TRect ScrollBtnBounds;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FilerBinding
    {
        public TFiler Filer;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ResultHolder
    {
        public string Result;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct FilerSetup
    {
        public TFiler Filer;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct ReadBuffer2
    {
        /// <summary>
        /// Copying this struct copies AIndex by value but shares Stream and ARead, so advancing a
        /// copy's index leaves the original's unchanged.
        /// </summary>
        public TStream Stream;
        public byte[] ARead;
        public int AIndex;
    }

    [StructLayout(LayoutKind.Auto)]
    internal struct SqlQueryState
    {
        public TParams Params;
        public bool Native;
        public int Dialect;
        public string SQL;
    }
}
