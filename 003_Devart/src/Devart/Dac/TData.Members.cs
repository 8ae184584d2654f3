/*
 * Extends TData with two things: evaluating a parsed filter expression against one record, and
 * type-code checks that descendants decide through their class reference. Eval walks the
 * expression tree recursively, and EvalValue reads field operands from FilterRecBuf through
 * GetFieldAsVariant. CompareFilterValues orders two non-null values, trying date, then boolean,
 * then number, and falling back to string. The fields FFilterCaseInsensitive and
 * FFilterNoPartialCompare and the tolerances in MemData shape each comparison. FilterRecBuf must
 * hold the record under test before Eval is called.
 */
using System;
using System.Globalization;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    public abstract partial class TData
    {
        /// <summary>
        /// CompareBookmarks result by which bookmarks are missing ([Bookmark1 missing, Bookmark2
        /// missing]); 2 means both exist and must be compared.
        /// </summary>
        internal static class BookmarkCompareTable
        {
            /// <summary>
            /// Example: Bookmark1 present and Bookmark2 missing reads RetCodes[0, 1], which is -1.
            /// Both missing reads RetCodes[1, 1], which is 0.
            /// </summary>
            internal static readonly int[,] RetCodes = { { 2, -1 }, { 1, 0 } };
        }

        protected internal bool IsBlobFieldType(ushort DataType)
        {
            // The check is made on the class reference of the runtime type, cast to DataFactory,
            // so a descendant's factory decides which type codes count as blobs or complex types.
            return (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsBlobFieldType(DataType);
        }

        protected internal bool IsComplexFieldType(ushort DataType)
        {
            return (Elrevia.Delphi.Units.System.GetMetaFromObject(this) as DataFactory).IsComplexFieldType(DataType);
        }

        /// <summary>
        /// Evaluates the parsed filter expression against the record in FilterRecBuf. A comparison
        /// with Null is true only for "IS NULL" (equal) and "IS NOT NULL" (not equal); strings
        /// compare case-insensitively with the case-insensitive filter option, and a value ending
        /// in '*' matches by prefix unless partial compare is switched off.
        /// </summary>
        protected internal bool Eval(TExpressionNode Node)
        {
            // And and Or short-circuit: the right operand is not evaluated when the left one
            // already decides the result.
            switch (Node.NodeType)
            {
                case TExpressionType.ntAnd:
                    return Eval(Node.LeftOperand) && Eval(Node.RightOperand);
                case TExpressionType.ntOr:
                    return Eval(Node.LeftOperand) || Eval(Node.RightOperand);
                case TExpressionType.ntNot:
                    return !Eval(Node.LeftOperand);
                case TExpressionType.ntTrue:
                    return true;
                case TExpressionType.ntFalse:
                    return false;
                case TExpressionType.ntLike:
                case TExpressionType.ntNotLike:
                    {
                        object S = EvalValue(Node.LeftOperand);
                        object M = EvalValue(Node.RightOperand);
                        // A null on either side makes both LIKE and NOT LIKE false.
                        if (IsNullValue(S) || IsNullValue(M))
                            return false;
                        string St = Elrevia.Vcl.Units.Variants.VarToStr(S);
                        string Mask = Elrevia.Vcl.Units.Variants.VarToStr(M);
                        // Upper-casing both sides before MatchesMask gives case-insensitive
                        // matching without changing MatchesMask itself.
                        if (FFilterCaseInsensitive)
                        {
                            St = St.ToUpper();
                            Mask = Mask.ToUpper();
                        }
                        bool Matches = MatchesMask(St, Mask);
                        return Node.NodeType == TExpressionType.ntLike ? Matches : !Matches;
                    }
                case TExpressionType.ntField:
                case TExpressionType.ntValue:
                    {
                        // A lone field or value used as a condition is true only when it is
                        // non-null and converts to true. Convert.ToBoolean throws for a value it
                        // cannot convert, such as a string other than "True" or "False".
                        object V = EvalValue(Node);
                        return !IsNullValue(V) && Convert.ToBoolean(V);
                    }
                default:
                    {
                        object A = EvalValue(Node.LeftOperand);
                        object B = EvalValue(Node.RightOperand);
                        bool NullA = IsNullValue(A);
                        bool NullB = IsNullValue(B);
                        // Example: with A null and B = 5, ntEqual gives false, ntNoEqual gives
                        // true and ntMore gives false.
                        if (NullA || NullB)
                        {
                            if (Node.NodeType == TExpressionType.ntEqual)
                                return NullA && NullB;
                            if (Node.NodeType == TExpressionType.ntNoEqual)
                                return !(NullA && NullB);
                            return false;
                        }
                        int C = CompareFilterValues(A, B);
                        switch (Node.NodeType)
                        {
                            case TExpressionType.ntEqual: return C == 0;
                            case TExpressionType.ntNoEqual: return C != 0;
                            case TExpressionType.ntMore: return C > 0;
                            case TExpressionType.ntLess: return C < 0;
                            case TExpressionType.ntMoreEqual: return C >= 0;
                            case TExpressionType.ntLessEqual: return C <= 0;
                        }
                        // A node type not handled in the switch above evaluates to false.
                        return false;
                    }
            }
        }

        private object EvalValue(TExpressionNode Node)
        {
            if (Node.NodeType == TExpressionType.ntField)
            {
                object Value = null;
                // FieldNo selects the field, and the value comes from the record in FilterRecBuf,
                // not from the dataset's current record.
                GetFieldAsVariant(Node.FieldDesc.FieldNo, FilterRecBuf, ref Value);
                return Value;
            }
            return Node.Value;
        }

        private static bool IsNullValue(object V)
        {
            // Empty, an unassigned variant, is treated the same as Null.
            return Elrevia.Vcl.Units.Variants.VarIsNull(V) || Elrevia.Vcl.Units.Variants.VarIsEmpty(V);
        }

        private static bool IsNumberValue(object V)
        {
            return V is sbyte || V is byte || V is short || V is ushort || V is int || V is uint
                || V is long || V is ulong || V is float || V is double || V is decimal || V is Currency;
        }

        private static bool IsDateValue(object V)
        {
            return V is TDateTime || V is DateTime;
        }

        /// <summary>Compares a field value with a filter value, converting to the field's kind.</summary>
        private int CompareFilterValues(object A, object B)
        {
            // Dates are checked first, so a date compared with a string converts the string to a
            // date-time. Two values no further apart than DateTimeFilterDelta count as equal.
            if (IsDateValue(A) || IsDateValue(B))
            {
                double DA = Elrevia.Vcl.Units.Variants.VarToDateTime(A);
                double DB = Elrevia.Vcl.Units.Variants.VarToDateTime(B);
                if (global::System.Math.Abs(DA - DB) <= MemData.DateTimeFilterDelta)
                    return 0;
                return DA < DB ? -1 : 1;
            }
            if (A is bool || B is bool)
            {
                bool BA = Convert.ToBoolean(A);
                bool BB = Convert.ToBoolean(B);
                return BA == BB ? 0 : (BA ? 1 : -1);
            }
            // A number compared with a non-numeric string fails TryToDouble and falls through to
            // the string comparison. For example, 10 against "abc" compares the texts "10" and
            // "abc".
            if (IsNumberValue(A) || IsNumberValue(B))
            {
                double NA, NB;
                if (TryToDouble(A, out NA) && TryToDouble(B, out NB))
                {
                    if (global::System.Math.Abs(NA - NB) <= MemData.FloatFilterDelta)
                        return 0;
                    return NA < NB ? -1 : 1;
                }
            }
            string SA = Elrevia.Vcl.Units.Variants.VarToStr(A);
            string SB = Elrevia.Vcl.Units.Variants.VarToStr(B);
            // Prefix match example: A = "Smithson" and B = "Smi*" give SB = "Smi" and SA cut to
            // "Smi", so the result is 0. A shorter SA such as "Sm" is not cut and compares as
            // less.
            if (!FFilterNoPartialCompare && SB.EndsWith("*"))
            {
                SB = SB.Substring(0, SB.Length - 1);
                if (SA.Length > SB.Length)
                    SA = SA.Substring(0, SB.Length);
            }
            return string.Compare(SA, SB, CultureInfo.CurrentCulture, FFilterCaseInsensitive ? CompareOptions.IgnoreCase : CompareOptions.None);
        }

        private static bool TryToDouble(object V, out double Result)
        {
            // A string that does not parse with the current culture's separators is tried again
            // with the invariant culture.
            if (V is string)
                return double.TryParse((string)V, NumberStyles.Float, CultureInfo.CurrentCulture, out Result)
                    || double.TryParse((string)V, NumberStyles.Float, CultureInfo.InvariantCulture, out Result);
            if (V is Currency)
            {
                Result = (double)(Currency)V;
                return true;
            }
            // Any conversion failure, not only a format error, is reported as false with Result
            // set to 0.
            try
            {
                Result = Convert.ToDouble(V);
                return true;
            }
            catch (Exception)
            {
                Result = 0;
                return false;
            }
        }
    }
}
