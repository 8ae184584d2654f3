/*
 * Declares shared data-access shapes only: an update kind, two byte-backed flag sets whose bits
 * combine, and a delegate type for a transaction-manager entry point that returns a dispenser
 * through its out parameter.
 */
using Elrevia.Vcl;
using System;
using System.Data.Common;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;

namespace Devart.Dac
{
    public enum TUpdateRecKind : byte
    {
        ukUpdate,
        ukInsert,
        ukDelete
    }

    [Serializable]
    [Flags]
    [Elrevia.Delphi.TSetElementType(typeof(TUpdateRecKind))]
    public enum TUpdateRecKinds : byte
    {
        /// <summary>
        /// Each bit is 1 shifted left by the matching TUpdateRecKind ordinal, so ukUpdate plus
        /// ukDelete is 1 + 4 = 5.
        /// </summary>
        ukUpdate = 1,
        ukInsert = 2,
        ukDelete = 4
    }

    [Serializable]
    [Flags]
    [Elrevia.Delphi.TSetElementType(typeof(RowState))]
    public enum TUpdateRecordTypes : byte
    {
        rtModified = 1,
        rtInserted = 2,
        rtDeleted = 4,
        rtUnmodified = 8
    }

    public delegate int _DtcGetTransactionManagerEx(string pszHost, string pszTmName, IntPtr riid, int grfOptions, IntPtr pvConfigParams, out ICRTransactionDispenserSC ppvObject);

}
