using System;
using System.Globalization;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    public partial class TMemData
    {
        /// <summary>
        /// CompareBookmarks result by which bookmarks are missing ([Bookmark1 missing, Bookmark2
        /// missing]); 2 means both exist and must be compared.
        /// </summary>
        internal static class BookmarkCompareTable2
        {
            internal static readonly int[,] RetCodes = { { 2, -1 }, { 1, 0 } };
        }

        /// <summary>
        /// Compares a variant field with a searched variant value; both slots hold the GC handle
        /// of a TVariantObject. Like the other comparisons, the result is positive when the field
        /// sorts before the value.
        /// </summary>
        private static int CompareVariantFieldValue([In] TMemData Self, [In] ref FieldCompareArgs Args, IntPtr FieldPtr)
        {
            TVariantObject FieldObject = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(FieldPtr)) as TVariantObject;
            TVariantObject ValueObject = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(Args.ValuePtr)) as TVariantObject;
            object FieldValue = FieldObject != null ? FieldObject.Value : null;
            object Value = ValueObject != null ? ValueObject.Value : null;
            bool FieldNull = FieldValue == null || FieldValue is DBNull;
            bool ValueNull = Value == null || Value is DBNull;
            if (FieldNull || ValueNull)
            {
                if (FieldNull && ValueNull)
                    return 0;
                return FieldNull ? 1 : -1;
            }
            bool CaseInsensitive = (Args.Options & TCompareOptions.coCaseInsensitive) != 0;
            return string.Compare(Elrevia.Vcl.Units.Variants.VarToStr(Value), Elrevia.Vcl.Units.Variants.VarToStr(FieldValue),
                CultureInfo.CurrentCulture, CaseInsensitive ? CompareOptions.IgnoreCase : CompareOptions.None);
        }
    }
}
