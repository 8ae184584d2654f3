/*
 * Represents one array value stored in a database column and moves its items between unmanaged
 * memory and .NET variants, strings and typed values. Native cells for the status vector,
 * connection and transaction handles, array ID and array descriptor are allocated in Init and
 * freed in Dispose; the isc_array_lookup_bounds, isc_array_get_slice and isc_array_put_slice calls
 * work on them. In cached mode the item buffer is kept and edits only set FModified until
 * WriteArray runs; uncached, each read or write allocates the buffer, calls the client and frees
 * it at once. Slice and single-item access narrow the descriptor's bounds to the requested region,
 * and several callers save and restore the full descriptor around that.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.IbDac.Units;
using Math = System.Math;
using VariantType = Elrevia.Vcl.Units.Variants;

namespace Devart.IbDac
{
    [TUnitNameAttribute("Devart.IbDac.IBCArrayUni")]
    public partial class TCustomIBCArray : TDBObject
    {

        /// <summary>
        /// Init allocates this and the FDbHandle, FTrHandle, FArrayID and FArrayDesc cells; they
        /// are passed by pointer to the isc_array_* calls and freed in Dispose.
        /// </summary>
        internal IntPtr FStatusVector;
        //  Isc_status;
        internal IntPtr FDbHandle;
        //  PISC_DB_HANDLE;
        internal IntPtr FTrHandle;
        //  PISC_TR_HANDLE;
        internal TGDSConnection FConnection;
        internal TGDSTransaction FTransaction;
        /// <summary>
        /// Points at an 8-byte cell holding the array ID. Zero means no stored array, and GetIsNull
        /// depends on that. SetDbHandle and SetTrHandle put zero here when the handle changes.
        /// </summary>
        internal IntPtr FArrayID;
        //  PISC_QUAD;
        internal IntPtr FArrayDesc;
        //  PArrayDesc;
        internal string FTableName;
        internal string FColumnName;
        /// <summary>
        /// Item buffer of GetCachedSize bytes laid out in row-major order, or IntPtr.Zero when none
        /// is held. AllocBuffer and FreeBuffer are the only places that set it, apart from Init.
        /// </summary>
        internal IntPtr FArrayBuffer;
        //  PArrayBuffer;
        internal bool FCached;
        /// <summary>
        /// True while FArrayDesc is the block Init allocated. SetArrayDesc sets it to false when it
        /// adopts an outside descriptor, so Dispose frees only memory this object owns.
        /// </summary>
        internal bool FNativeDesc;
        /// <summary>
        /// PutArray clears it after the first successful put. In cached mode every later put zeroes
        /// the array ID first.
        /// </summary>
        internal bool FFirstWrite;
        /// <summary>
        /// Declared shape, kept in step with the descriptor by SetArrayDimensions and the bound
        /// setters. Slice reads narrow only the descriptor and leave these untouched, so
        /// CheckArrayIndices still tests against the full array.
        /// </summary>
        internal int FArrayDimensions;
        internal int[] FArrayHighBounds;
        internal int[] FArrayLowBounds;

        internal bool FModified;

        /// <summary>
        /// Type code from IBCArrayUni.GetItemType. It selects which typed accessors and which
        /// SetAsString token conversions are accepted.
        /// </summary>
        protected internal ushort FInternalItemType;
        protected internal TDescAccessor FDescAccessor;

        /// <summary>
        /// The buffer size follows the descriptor's current bounds, so after the descriptor is
        /// narrowed the buffer holds only that region. Example: bounds [1..3] x [0..1] with 4-byte
        /// items give 3 * 2 * 4 = 24 zeroed bytes. Any old buffer is freed first, so its contents
        /// are lost.
        /// </summary>
        internal void AllocBuffer()
        {
            FreeBuffer();
            int Size = GetCachedSize();
            FArrayBuffer = Marshal.AllocHGlobal(Size);
            MemUtils.FillChar(FArrayBuffer, Size, 0);
        }

        internal void FreeBuffer()
        {
            if (FArrayBuffer != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(FArrayBuffer);
                FArrayBuffer = IntPtr.Zero;
            }
        }

        /// <summary>
        /// Sends Size bytes, starting Offset bytes into the buffer, using the descriptor as it
        /// stands at the moment of the call. Nothing happens when no buffer is held. The size goes
        /// to the client through a 4-byte native cell. Check throws on an error status, so
        /// FModified and FFirstWrite are cleared only after a successful put.
        /// </summary>
        internal void PutArray(int Offset, int Size)
        {
            if (FArrayBuffer != IntPtr.Zero)
            {
                int Status;
                IntPtr BufSize = Marshal.AllocHGlobal(4);
                try
                {
                    // For a cached array, every put after the first starts from a zero ID. The put
                    // then creates a new array and writes its ID back into FArrayID.
                    if (!FFirstWrite && FCached)
                        SetArrayID(0);
                    Marshal.WriteInt32(BufSize, Size);
                    GDS.Busy();
                    Status = GDS.isc_array_put_slice(FStatusVector, FDbHandle, FTrHandle, FArrayID, FArrayDesc,
                      MemUtils.PtrOffset(FArrayBuffer, Offset), BufSize
                    );
                    GDS.Release();
                    Check(Status);
                    FModified = false;
                    FFirstWrite = false;
                }
                finally
                {
                    Marshal.FreeHGlobal(BufSize);
                }
            }
        }

        /// <summary>
        /// Bounds holds low/high pairs, one pair per dimension. The result is a variant array with
        /// exactly those bounds. It is filled by reading items one after another from
        /// GetSliceOffset, advancing the last index fastest to match the buffer's row-major layout.
        /// Example: descriptor [1..3] x [1..4], Bounds (2,3,1,4) starts (2-1)*4 = 4 items in and
        /// reads 2*4 = 8 items.
        /// </summary>
        [return: Variant]
        internal object BufToVarArray(params int[] Bounds)
        {
            int BufOffs = 0;
            int ItemCount = 0;
            int I = 0;

            CheckBounds(Bounds);

            ResultIndexState State = new ResultIndexState();

            State.Result = Variants.VarArrayCreate(Bounds, GetItemVarType());

            State.Indices = new int[FDescAccessor.Dimensions];

            for (I = 0; I <= FDescAccessor.Dimensions - 1; I++)
            {
                // Result indices start at each dimension's low bound; the variant dimension
                // numbers are 1-based, hence I + 1.
                State.Indices[I] = Variants.VarArrayLowBound(State.Result, I + 1);
            }

            BufOffs = GetSliceOffset(Bounds);
            ItemCount = GetItemCount(Bounds);
            for (I = 0; I <= ItemCount - 1; I++)
            {
                Variants.VarArrayPut(ref State.Result, BufItemToVariant(BufOffs), State.Indices);

                AdvanceResultIndices(ref State);
                BufOffs += GetItemSize();
            }

            return State.Result;
        }

        /// <summary>
        /// Writes one value at byte Offset in the layout chosen by the descriptor's data type.
        /// Short, long, float, boolean and double items are written only when the variant already
        /// has the matching type; otherwise the item keeps its old bytes. Dates, times and
        /// timestamps are converted by the IBCClassesUni helpers. Any other data type throws.
        /// </summary>
        internal void VariantToBufItem([In] [Variant] object Value, int Offset)
        {
            int Size;
            IntPtr p;

            switch ((TGDSDataTypes)FDescAccessor.DataType)
            {
                case TGDSDataTypes.blr_short:
                    {
                        if (Variants.VarIsType(Value, VariantType.varSmallint))
                        {
                            Marshal.WriteInt16(FArrayBuffer, Offset, (Int16)Value);
                        }
                        break;
                    }

                case TGDSDataTypes.blr_long:
                    {
                        if (Variants.VarIsType(Value, VariantType.varInteger))
                        {
                            Marshal.WriteInt32(FArrayBuffer, Offset, (int)Value);
                        }
                        break;
                    }

                case TGDSDataTypes.blr_float:
                    {
                        if (Variants.VarIsType(Value, VariantType.varSingle))
                        {
                            // The single's bit pattern is stored as a 32-bit integer, and
                            // BufItemToVariant reverses this.
                            Marshal.WriteInt32(FArrayBuffer, Offset, BitConverter.ToInt32(BitConverter.GetBytes((Single)Value), 0));
                        }
                        break;
                    }

                case TGDSDataTypes.blr_sql_date:
                    {
                        IBCClassesUni.DateTimeToSQLDate((TDateTime)Value, MemUtils.PtrOffset(FArrayBuffer, Offset));
                        break;
                    }

                case TGDSDataTypes.blr_sql_time:
                    {
                        IBCClassesUni.DateTimeToSQLTime((TDateTime)Value, MemUtils.PtrOffset(FArrayBuffer, Offset));
                        break;
                    }

                case TGDSDataTypes.blr_text:
                case TGDSDataTypes.blr_text2:
                case TGDSDataTypes.blr_cstring:
                case TGDSDataTypes.blr_cstring2:
                case TGDSDataTypes.blr_varying:
                case TGDSDataTypes.blr_varying2:
                    {
                        // A null or empty string leaves the item as it was. Longer strings are cut
                        // to the descriptor's item Length. Example: Length 5 and "abc" zero the 5
                        // bytes, copy 'a','b','c', then set byte 3 to zero.
                        if (!string.IsNullOrEmpty((string)Value))
                        {
                            Size = ((string)Value).Length;
                            if (Size > FDescAccessor.Length)
                                Size = FDescAccessor.Length;
                            if (Size > 0)
                            {
                                p = Marshal.StringToHGlobalAnsi(new AnsiString((string)Value));
                                try
                                {
                                    MemUtils.FillChar(MemUtils.PtrOffset(FArrayBuffer, Offset), FDescAccessor.Length, 0);
                                    MemUtils.CopyBuffer(p, MemUtils.PtrOffset(FArrayBuffer, Offset), Size);
                                }
                                finally
                                {
                                    Marshal.FreeHGlobal(p);
                                }
                                Marshal.WriteByte(MemUtils.PtrOffset(FArrayBuffer, Offset), Size, 0);
                            }
                        }
                        break;
                    }

                case TGDSDataTypes.blr_int64:
                    {
                        Marshal.WriteInt64(FArrayBuffer, Offset, Convert.ToInt64(Value));
                        break;
                    }

                case TGDSDataTypes.blr_boolean:
                    {
                        if (Variants.VarIsType(Value, VariantType.varBoolean))
                        {
                            // A boolean is stored as a 16-bit 0 or 1; BufItemToVariant treats any
                            // nonzero value as true.
                            Marshal.WriteInt16(FArrayBuffer, Offset, (short)Convert.ToInt32(Value));
                        }
                        break;
                    }

                case TGDSDataTypes.blr_double:
                    {
                        if (Variants.VarIsType(Value, VariantType.varDouble))
                        {
                            Marshal.WriteInt64(FArrayBuffer, Offset, BitConverter.DoubleToInt64Bits((double)Value));
                        }
                        break;
                    }

                case TGDSDataTypes.blr_timestamp:
                    {
                        IBCClassesUni.DateTimeToSQLTimeStamp((TDateTime)Value, MemUtils.PtrOffset(FArrayBuffer, Offset));
                        break;
                    }

                default:
                    {
                        throw new Exception(IBCClassesUni.GetString(DAConsts.SDataTypeNotSupported));
                    }
            }

        }

        /// <summary>
        /// Reads one item at a byte offset, the reverse of VariantToBufItem: numbers as their own
        /// type, dates and times as TDateTime, text as a string ending at the first zero byte.
        /// </summary>
        [return: Variant]
        internal object BufItemToVariant(int Offset)
        {
            object Result = null;
            IntPtr p = MemUtils.PtrOffset(FArrayBuffer, Offset);
            IntPtr DateBuf;

            switch ((TGDSDataTypes)FDescAccessor.DataType)
            {
                case TGDSDataTypes.blr_short:
                    Result = Marshal.ReadInt16(p);
                    break;
                case TGDSDataTypes.blr_long:
                    Result = Marshal.ReadInt32(p);
                    break;
                case TGDSDataTypes.blr_float:
                    Result = BitConverter.ToSingle(BitConverter.GetBytes(Marshal.ReadInt32(p)), 0);
                    break;
                case TGDSDataTypes.blr_int64:
                    Result = (double)Marshal.ReadInt64(p);
                    break;
                case TGDSDataTypes.blr_double:
                    Result = BitConverter.Int64BitsToDouble(Marshal.ReadInt64(p));
                    break;
                case TGDSDataTypes.blr_boolean:
                    Result = Marshal.ReadInt16(p) != 0;
                    break;
                case TGDSDataTypes.blr_sql_date:
                case TGDSDataTypes.blr_sql_time:
                case TGDSDataTypes.blr_timestamp:
                    // The date helpers write a double into an 8-byte scratch cell, and that double
                    // becomes the TDateTime. The cell is freed even when a helper throws.
                    DateBuf = Marshal.AllocHGlobal(8);
                    try
                    {
                        if ((TGDSDataTypes)FDescAccessor.DataType == TGDSDataTypes.blr_sql_date)
                            IBCClassesUni.SQLDateToDateTime(p, DateBuf);
                        else if ((TGDSDataTypes)FDescAccessor.DataType == TGDSDataTypes.blr_sql_time)
                            IBCClassesUni.SQLTimeToDateTime(p, DateBuf);
                        else
                            IBCClassesUni.SQLTimeStampToDateTime(p, DateBuf);
                        Result = new TDateTime(BitConverter.Int64BitsToDouble(Marshal.ReadInt64(DateBuf)));
                    }
                    finally
                    {
                        Marshal.FreeHGlobal(DateBuf);
                    }
                    break;
                case TGDSDataTypes.blr_text:
                case TGDSDataTypes.blr_text2:
                case TGDSDataTypes.blr_cstring:
                case TGDSDataTypes.blr_cstring2:
                case TGDSDataTypes.blr_varying:
                case TGDSDataTypes.blr_varying2:
                    int Len = 0;
                    // The scan stops at the item Length, so a full-length item with no zero byte
                    // still yields Length characters.
                    while (Len < FDescAccessor.Length && Marshal.ReadByte(p, Len) != 0)
                        Len++;
                    Result = Marshal.PtrToStringAnsi(p, Len);
                    break;
                default:
                    throw new Exception(IBCClassesUni.GetString(DAConsts.SDataTypeNotSupported));
            }
            return Result;
        }

        /// <summary>
        /// The items as a literal, e.g. "((1; 2), (3; 4))" for a 2 x 2 array; "" for an array
        /// without items.
        /// </summary>
        internal string GetAsString()
        {
            ValueResultState State = new ValueResultState();
            State.Values = GetItems();
            int Dims = Variants.VarArrayDimCount(State.Values);
            State.Indices = new int[Dims];
            // With zero dimensions the count stays 0 and the method returns "". Otherwise it is
            // the product of the dimension extents, for example 2 x 3 = 6.
            State.ItemCount = Dims > 0 ? 1 : 0;
            for (int I = 0; I < Dims; I++)
            {
                State.Indices[I] = Variants.VarArrayLowBound(State.Values, I + 1);
                State.ItemCount *= Variants.VarArrayHighBound(State.Values, I + 1) - State.Indices[I] + 1;
            }
            if (State.ItemCount <= 0)
                return "";
            // One '(' is opened per dimension. AppendArrayLiteralSeparators adds the "; ", ", "
            // and bracket text after each item.
            State.Result = new string('(', Dims);
            for (int I = 0; I < State.ItemCount; I++)
            {
                State.Result = State.Result + Variants.VarToStr(Variants.VarArrayGet(State.Values, State.Indices));
                AppendArrayLiteralSeparators(ref State, I);
            }
            return State.Result;
        }

        /// <summary>
        /// Walks every element of Values in row-major order by the variant's own bounds. Each
        /// element is written at GetItemOffset of the same indices, and that offset is measured
        /// from the descriptor's low bounds. A buffer is allocated only when none is held, so in
        /// cached mode the other items keep their values.
        /// </summary>
        internal void VarArrayToBuf([In] [Variant] object Values)
        {
            int ItemCount = 0;
            int I = 0;
            object v = null;

            ValueIndexState State = new ValueIndexState();

            State.Values = Values;
            State.Indices = new int[Variants.VarArrayDimCount(State.Values)];

            ItemCount = 1;

            for (I = 0; I <= Variants.VarArrayDimCount(State.Values) - 1; I++)
            {
                ItemCount *= Variants.VarArrayHighBound(State.Values, I + 1) - Variants.VarArrayLowBound(State.Values, I + 1) + 1;
                State.Indices[I] = Variants.VarArrayLowBound(State.Values, I + 1);
            }

            if (FArrayBuffer == IntPtr.Zero)
                AllocBuffer();

            for (I = 0; I <= ItemCount - 1; I++)
            {
                v = Variants.VarArrayGet(State.Values, State.Indices);
                VariantToBufItem(v, GetItemOffset(State.Indices));

                AdvanceValueIndices(ref State);
            }
        }

        /// <summary>
        /// Only a positive status is an error. The SQL code is read from the status vector, and
        /// GetIBError fills the GDS code, message and SQL state for the EIBCError thrown. Zero or
        /// negative status returns silently.
        /// </summary>
        internal void Check(int Status)
        {
            int SQLCode = 0;
            string SQLState = null;
            string MsgBuffer = null;
            int GDSCode = 0;

            if (Status > 0)
            {
                GDS.Busy();
                SQLCode = GDS.isc_sqlcode(FStatusVector);
                GDS.Release();
                GDS.GetIBError(SQLCode, false, ref GDSCode, ref FStatusVector, ref MsgBuffer, ref SQLState);
                throw new EIBCError(SQLCode, GDSCode, MsgBuffer, SQLState);
            }
        }

        /// <summary>
        /// Checks each low/high pair against the descriptor. The low must not fall below the
        /// descriptor's low bound, and the high must not exceed the indexer value, which is the
        /// high bound. The pair count is Length / 2, so an odd trailing element is not checked.
        /// </summary>
        internal void CheckBounds(params int[] Bounds)
        {
            int I = 0;

            for (I = 0; I <= ((Bounds != null ? Bounds.Length : 0) - 1 + 1) / 2 - 1; I++)
            {
                if (Bounds[I << 1] < FDescAccessor.get_LowBound(I))
                    throw new Exception(SysUtils.Format(IBCClassesUni.GetString(IBCConstsUni.SArrayLowBoundError), new object[] { Bounds[I << 1] }));
                if (Bounds[(I << 1) + 1] > FDescAccessor[I])
                    throw new Exception(SysUtils.Format(IBCClassesUni.GetString(IBCConstsUni.SArrayHighBoundError), new object[] { Bounds[(I << 1) + 1] }));
            }
        }

        /// <summary>
        /// Checks against the descriptor's current bounds, which a slice read may have narrowed.
        /// CheckArrayIndices checks against the declared bounds. Both require exactly one index per
        /// dimension.
        /// </summary>
        internal void CheckCachedIndices(params int[] Indices)
        {
            int I = 0;

            if ((Indices != null ? Indices.Length : 0) != FDescAccessor.Dimensions)
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SArrayDimensionError));

            for (I = 0; I <= (Indices != null ? Indices.Length : 0) - 1; I++)
            {
                if ((Indices[I] > FDescAccessor[I]) || (Indices[I] < FDescAccessor.get_LowBound(I)))
                    throw new Exception(SysUtils.Format(IBCClassesUni.GetString(IBCConstsUni.SArrayIndexError), new object[] { Indices[I] }));
            }
        }

        internal void CheckArrayIndices(params int[] Indices)
        {
            int I = 0;

            if ((Indices != null ? Indices.Length : 0) != FArrayDimensions)
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SArrayDimensionError));

            for (I = 0; I <= (Indices != null ? Indices.Length : 0) - 1; I++)
            {
                if ((Indices[I] > FArrayHighBounds[I]) || (Indices[I] < FArrayLowBounds[I]))
                    throw new Exception(SysUtils.Format(IBCClassesUni.GetString(IBCConstsUni.SArrayIndexError), new object[] { Indices[I] }));
            }
        }

        /// <summary>
        /// A connection, when set, supplies the client library object. Otherwise it comes from
        /// IBCCallUni.GDSList.
        /// </summary>
        internal TGDS GetGDS()
        {
            TGDS Result;
            if (FConnection != null)
                Result = FConnection.GDS;
            else
                Result = IBCCallUni.GDSList.GetGDS("");
            return Result;
        }

        internal long GetArrayID()
        {
            long Result;
            Result = Marshal.ReadInt64(FArrayID);
            return Result;
        }

        internal void SetArrayID([In] long Value)
        {
            Marshal.WriteInt64(FArrayID, Value);
        }

        internal IntPtr GetDbHandle()
        {
            IntPtr Result;
            Result = Marshal.ReadIntPtr(FDbHandle);
            return Result;
        }

        /// <summary>
        /// Setting a different handle zeroes the array ID, so the value reads as null until an ID
        /// is assigned again. Setting the same handle keeps the ID.
        /// </summary>
        internal void SetDbHandle(IntPtr Value)
        {
            if (GetDbHandle() != Value)
            {
                SetArrayID(0);
                Marshal.WriteIntPtr(FDbHandle, Value);
            }
        }

        internal IntPtr GetTrHandle()
        {
            IntPtr Result;
            Result = Marshal.ReadIntPtr(FTrHandle);
            return Result;
        }

        internal void SetTrHandle(IntPtr Value)
        {
            if (GetTrHandle() != Value)
            {
                SetArrayID(0);
                Marshal.WriteIntPtr(FTrHandle, Value);
            }
        }

        /// <summary>
        /// A null connection is stored but leaves the current database handle in place.
        /// SetTransaction follows the same rule.
        /// </summary>
        internal void SetConnection(TGDSConnection Value)
        {
            if (Value != null)
                SetDbHandle(Value.GetDatabaseHandle());
            FConnection = Value;
        }

        internal void SetTransaction(TGDSTransaction Value)
        {
            if (Value != null)
                SetTrHandle(Value.GetTransactionHandle());
            FTransaction = Value;
        }

        internal TIBCArrayType GetArrayType()
        {
            TIBCArrayType Result;
            Result = ObjectType as TIBCArrayType;
            return Result;
        }

        /// <summary>
        /// Adopts the type's own descriptor block through SetArrayDesc. This object then does not
        /// own that block.
        /// </summary>
        internal void SetArrayType(TIBCArrayType Value)
        {
            SetObjectType(Value);
            if (Value != null)
                SetArrayDesc(Value.ArrayDesc);
        }

        internal void SetColumnName([In] string Value)
        {
            FColumnName = Value;
            FDescAccessor.ColumnName = FColumnName;
        }

        internal void SetTableName([In] string Value)
        {
            FTableName = Value;
            FDescAccessor.RelationName = FTableName;
        }

        /// <summary>
        /// Accepts 0 to 16 dimensions. Array.Resize keeps existing bounds and gives new dimensions
        /// zero bounds. The descriptor's dimension count is set to match.
        /// </summary>
        internal void SetArrayDimensions(int Value)
        {
            if (Value < 0 || Value > 16)
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidDimension));
            FArrayDimensions = Value;
            Array.Resize(ref FArrayHighBounds, FArrayDimensions);
            Array.Resize(ref FArrayLowBounds, FArrayDimensions);
            FDescAccessor.Dimensions = (short)(FArrayDimensions);
        }

        /// <summary>
        /// Both checks also guard against the bound arrays having a different length from
        /// FArrayDimensions. The same two checks guard the other three bound accessors.
        /// </summary>
        internal int GetArrayHighBound(int Dimension)
        {
            int Result;
            if (FArrayDimensions != (FArrayHighBounds != null ? FArrayHighBounds.Length : 0))
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidDimension));
            if (Dimension < 0 || Dimension >= FArrayDimensions)
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidDimension));
            Result = FArrayHighBounds[Dimension];
            return Result;
        }

        internal void SetArrayHighBound(int Dimension, int Value)
        {
            if (FArrayDimensions != (FArrayHighBounds != null ? FArrayHighBounds.Length : 0))
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidDimension));
            if (Dimension < 0 || Dimension >= FArrayDimensions)
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidDimension));
            FArrayHighBounds[Dimension] = Value;
            FDescAccessor[Dimension] = (short)(Value);
        }

        internal int GetArrayLowBound(int Dimension)
        {
            int Result;
            if (FArrayDimensions != (FArrayLowBounds != null ? FArrayLowBounds.Length : 0))
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidDimension));
            if (Dimension < 0 || Dimension >= FArrayDimensions)
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidDimension));
            Result = FArrayLowBounds[Dimension];
            return Result;
        }

        internal void SetArrayLowBound(int Dimension, int Value)
        {
            if (FArrayDimensions != (FArrayLowBounds != null ? FArrayLowBounds.Length : 0))
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidDimension));
            if (Dimension < 0 || Dimension >= FArrayDimensions)
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidDimension));
            FArrayLowBounds[Dimension] = Value;
            FDescAccessor.set_LowBound(Dimension, (short)(Value));
        }

        internal int GetCachedDimensions()
        {
            int Result;
            Result = FDescAccessor.Dimensions;
            return Result;
        }

        internal int GetCachedHighBound(int Dimension)
        {
            int Result;
            Result = FDescAccessor[Dimension];
            return Result;
        }

        internal int GetCachedLowBound(int Dimension)
        {
            int Result;
            Result = FDescAccessor.get_LowBound(Dimension);
            return Result;
        }

        internal int GetItemScale()
        {
            int Result;
            Result = FDescAccessor.Scale;
            return Result;
        }

        internal void SetItemScale(int Value)
        {
            FDescAccessor.Scale = (sbyte)(Value);
        }

        /// <summary>
        /// Varying types take 2 bytes more than the descriptor Length. Example: Length 10 gives 12
        /// bytes per item. Every offset and size computation in this class goes through this value.
        /// </summary>
        internal int GetItemSize()
        {
            int Result;
            Result = FDescAccessor.Length;
            switch ((TGDSDataTypes)FDescAccessor.DataType)
            {
                case TGDSDataTypes.blr_varying:
                case TGDSDataTypes.blr_varying2:
                    {
                        Result += 2;
                        break;
                    }
            }
            return Result;
        }

        internal void SetItemSize(int Value)
        {
            FDescAccessor.Length = (short)(Value);
        }

        /// <summary>
        /// Turns indices into a byte offset through ComputeItemOffset's row-major item number times
        /// the item size. No indices give offset 0, which the uncached single-item paths use with
        /// their one-item buffer.
        /// </summary>
        internal int GetItemOffset(params int[] Indices)
        {
            int Result = 0;

            IndicesHolder Holder = new IndicesHolder();

            Holder.Indices = Indices;

            if ((Holder.Indices != null ? Holder.Indices.Length : 0) > 0)
                Result = ComputeItemOffset(this, ref Holder, (Holder.Indices != null ? Holder.Indices.Length : 0) - 1, 1);
            else
                Result = 0;
            Result *= GetItemSize();

            return Result;
        }

        /// <summary>
        /// Gives the byte offset of the slice's first item, using the low of each pair. The pairs
        /// are walked from last to first while the stride grows. Example: descriptor [1..3] x
        /// [0..4], Bounds (2,3,1,4) gives (1-0)*1 + (2-1)*5 = 6 items.
        /// </summary>
        internal int GetSliceOffset(params int[] Bounds)
        {
            int Result = 0;
            int I = 0;
            int SubCount = 0;

            SubCount = 1;
            for (I = ((Bounds != null ? Bounds.Length : 0) - 1 + 1) / 2 - 1; I >= 0; I--)
            {
                Result += (Bounds[I * 2] - FDescAccessor.get_LowBound(I)) * SubCount;
                SubCount *= FDescAccessor[I] - FDescAccessor.get_LowBound(I) + 1;
            }
            Result *= GetItemSize();

            return Result;
        }

        /// <summary>
        /// Returns the product of the pair extents. Example: (2,3,1,4) gives 2 * 4 = 8. An empty
        /// Bounds gives 1.
        /// </summary>
        internal int GetItemCount(params int[] Bounds)
        {
            int Result = 0;
            int I = 0;

            Result = 1;
            for (I = 0; I <= ((Bounds != null ? Bounds.Length : 0) - 1 + 1) / 2 - 1; I++)
            {
                Result *= Bounds[I * 2 + 1] - Bounds[I * 2] + 1;
            }

            return Result;
        }

        internal int GetItemVarType()
        {
            int Result = 0;
            ushort InternalType = 0;
            int Scale = 0;

            IBCArrayUni.GetItemType(FDescAccessor, ref Result, ref InternalType, ref Scale);

            return Result;
        }

        /// <summary>
        /// The whole array is read when uncached or when no buffer exists. The result spans the
        /// descriptor's current bounds, and an uncached buffer is freed again before returning.
        /// </summary>
        [return: Variant]
        internal object GetItems()
        {
            int I = 0;
            object Result = null;

            if (FCached == false || FArrayBuffer == IntPtr.Zero)
                ReadArray();

            int[] Bounds = new int[FDescAccessor.Dimensions * 2];

            for (I = 0; I <= FDescAccessor.Dimensions - 1; I++)
            {
                Bounds[I * 2] = FDescAccessor.get_LowBound(I);
                Bounds[I * 2 + 1] = FDescAccessor[I];
            }

            Result = BufToVarArray(Bounds);

            if (FCached == false)
                FreeBuffer();

            return Result;
        }

        /// <summary>
        /// Empty or null clears the array, and a non-array throws. Otherwise the dimension count
        /// and each extent must match the descriptor; the bounds themselves are not compared, only
        /// high - low + 1. In cached mode an existing buffer is overwritten in place; uncached, the
        /// new buffer is written and freed.
        /// </summary>
        internal void SetItems([In] [Variant] object Values)
        {
            int I = 0;

            if (Variants.VarIsEmpty(Values) || Variants.VarIsNull(Values))
                ClearArray();
            else
            if (Variants.VarIsArray(Values))
            {
                if (FCached == false || FArrayBuffer == IntPtr.Zero)
                    AllocBuffer();

                if (FDescAccessor.Dimensions != Variants.VarArrayDimCount(Values))
                    throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SArrayDimensionError));

                for (I = 0; I <= FDescAccessor.Dimensions - 1; I++)
                {
                    if (FDescAccessor[I] - FDescAccessor.get_LowBound(I) + 1 != Variants.VarArrayHighBound(Values, I + 1) - Variants.VarArrayLowBound(Values, I + 1) + 1)
                        throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidDimension));
                }

                VarArrayToBuf(Values);

                if (FCached == false)
                {
                    WriteArray();
                    FreeBuffer();
                }
                else
                    FModified = true;
            }
            else
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SVarIsNotArray));
        }

        /// <summary>
        /// Null means both no array ID and no buffer. A cached buffer not yet written counts as not
        /// null.
        /// </summary>
        internal bool GetIsNull()
        {
            bool Result = false;

            Result = GetArrayID() == 0 && FArrayBuffer == IntPtr.Zero;

            return Result;
        }

        internal void SetIsNull([In] bool Value)
        {
            SetArrayID(0);
            FreeBuffer();
        }

        /// <summary>
        /// Uses the declared bounds, while GetCachedSize uses the descriptor's, which can be
        /// narrowed. Example: declared [1..3] x [1..4], descriptor narrowed to one item, 4-byte
        /// items: ArraySize 48, CachedSize 4.
        /// </summary>
        internal int GetArraySize()
        {
            int Result = 0;
            int I = 0;
            int SubCount = 0;

            Result = 1;
            for (I = 0; I <= FArrayDimensions - 1; I++)
            {
                SubCount = get_ArrayHighBound(I) - this[I] + 1;
                Result *= SubCount;
            }
            Result *= GetItemSize();

            return Result;
        }

        internal int GetSliceSize(params int[] Bounds)
        {
            int Result = 0;
            int I = 0;
            int SubCount = 0;

            Result = 1;
            for (I = 0; I <= ((Bounds != null ? Bounds.Length : 0) - 1 + 1) / 2 - 1; I++)
            {
                SubCount = Bounds[I * 2 + 1] - Bounds[I * 2] + 1;
                Result *= SubCount;
            }
            Result *= GetItemSize();

            return Result;
        }

        internal int GetCachedSize()
        {
            int Result = 0;
            int I = 0;
            int SubCount = 0;

            Result = 1;
            for (I = 0; I <= FDescAccessor.Dimensions - 1; I++)
            {
                SubCount = FDescAccessor[I] - FDescAccessor.get_LowBound(I) + 1;
                Result *= SubCount;
            }
            Result *= GetItemSize();

            return Result;
        }

        /// <summary>
        /// Turning the cache off while a buffer is held throws. On any change with a nonzero ID,
        /// the bounds are looked up again and the whole array is read into a fresh buffer before
        /// the flag flips.
        /// </summary>
        internal void SetCached(bool Value)
        {
            if (FCached != Value)
            {
                if (FArrayBuffer != IntPtr.Zero && !Value)
                    throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SCannotDisableArrayCache));

                if (GetArrayID() != 0)
                {
                    GetArrayInfo();
                    ReadArray();
                }

                FCached = Value;
            }
        }

        /// <summary>
        /// Collects every "[n]" in Name as an integer, in order. Example: "A[2][3]" gives {2, 3};
        /// at the first ']' Pos is 2 and the substring taken is Name.Substring(2, 1). A ']' with no
        /// open '[' is skipped. A name with no brackets returns null.
        /// </summary>
        internal int[] GetArrayIndices(string Name)
        {
            int[] Result = null;
            int Pos = 0;
            int I = 0;

            for (I = 1; I <= (Name != null ? Name.Length : 0); I++)
            {
                if (Name[I - 1] == '[')
                    Pos = I;
                if (Name[I - 1] == ']' && Pos > 0)
                {
                    Array.Resize(ref Result, (Result != null ? Result.Length : 0) + 1);
                    Result[Result.Length - 1] = SysUtils.StrToInt(Name.Substring(Pos, I - Pos - 1));
                    Pos = 0;
                }
            }

            return Result;
        }

        /// <summary>
        /// Tokens are read in order and placed into items in row-major order starting at the
        /// descriptor's low bounds; brackets and separators only divide tokens. Each value goes
        /// through SetItemValue, so an uncached array sends one put per item. After the last item
        /// the indices wrap to the start, so extra tokens overwrite earlier items.
        /// </summary>
        internal void SetAsString(string Value)
        {
            const int LexNumber = -105;
            const int LexString = -106;

            IndexBuffer Buffer = new IndexBuffer();

            int Code = 0;
            int I = 0;
            string Token = null;
            object v = null;

            Buffer.Indices = new int[FDescAccessor.Dimensions];

            for (I = 0; I <= Buffer.Indices.Length - 1; I++)
            {
                Buffer.Indices[I] = FDescAccessor.get_LowBound(I);
            }

            TIBCParser Parser = new TIBCParser(Value);
            try
            {
                Parser.OmitBlank = true;
                Parser.OmitComment = true;
                Parser.ToBegin();

                Code = Parser.GetNext(out Token);
                do
                {
                    if (Code == LexNumber)
                    {
                        // Number tokens become integers, floats, date-times or booleans by the
                        // item type code. Any other code throws.
                        switch (FInternalItemType)
                        {
                            case 3:
                            case 4:
                                {
                                    v = VariantHelper.op_Implicit(SysUtils.StrToInt(Token));
                                    break;
                                }

                            case 5:
                                {
                                    v = VariantHelper.op_Implicit(SysUtils.StrToFloat(Token));
                                    break;
                                }

                            case 6:
                            case 7:
                            case 8:
                                {
                                    v = VariantHelper.op_Implicit(SysUtils.StrToDateTime(Token));
                                    break;
                                }

                            case 10:
                                {
                                    v = VariantHelper.op_Implicit(SysUtils.StrToBool(Token, false));
                                    break;
                                }

                            default:
                                {
                                    throw new Exception("Invalid value");
                                }

                        }
                        SetItemValue(Buffer.Indices, v);

                        AdvanceSliceIndices(ref Buffer, this);
                    }
                    else if (Code == LexString)
                    {
                        // String tokens are accepted only for type codes 1 and 10.
                        switch (FInternalItemType)
                        {
                            case 1:
                                {
                                    v = VariantHelper.op_Implicit(Token);
                                    break;
                                }

                            case 10:
                                {
                                    v = VariantHelper.op_Implicit(SysUtils.StrToBool(Token, false));
                                    break;
                                }

                            default:
                                {
                                    throw new Exception("Invalid value");
                                }

                        }
                        SetItemValue(Buffer.Indices, v);

                        AdvanceSliceIndices(ref Buffer, this);
                    }

                    Code = Parser.GetNext(out Token);
                }
                while (Code != 0);
            }
            finally
            {
                Parser.Free();
            }
        }

        /// <summary>
        /// Picks the descriptor layout from the client version and allocates the native cells,
        /// storing the given handles. The array starts with a cleared descriptor and zero ID,
        /// uncached and owning its descriptor, with the first write pending. Every other member
        /// assumes this has run. The parameterless constructor does not call it.
        /// </summary>
        protected internal unsafe void Init(IntPtr DbHandle, IntPtr TrHandle)
        {
            TARRAYDESCType AType;
            if (GDS.Version >= (Currency)7)
                AType = TARRAYDESCType.adGDS7;
            else
                AType = TARRAYDESCType.adGDS;

            FStatusVector = Marshal.AllocHGlobal(80);
            FDbHandle = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(FDbHandle, DbHandle);
            FTrHandle = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(FTrHandle, TrHandle);
            FArrayDesc = Marshal.AllocHGlobal(IBCArrayUni.ARRAYDESC_LENGTH(AType));
            FDescAccessor = new TDescAccessor(AType, FArrayDesc);
            FDescAccessor.Clear();
            FArrayID = Marshal.AllocHGlobal(8 /*sizeof(long)*/);
            Marshal.WriteInt64(FArrayID, 0);
            FArrayBuffer = IntPtr.Zero;
            FCached = false;
            FInternalItemType = 0;
            FNativeDesc = true;
            FModified = false;
            FFirstWrite = true;
        }

        protected internal ushort GetInternalItemType()
        {
            ushort Result = 0;
            int DataType = 0;
            int Scale = 0;
            IBCArrayUni.GetItemType(FDescAccessor, ref DataType, ref Result, ref Scale);

            return Result;
        }

        /// <summary>
        /// Name carries the indices, for example "[2][3]". The element type chain is followed one
        /// level per extra index to find the size to allocate. The buffer returned in AttrBuf
        /// belongs to the caller, so NativeBuffer is false. It is freed here only when copying
        /// fails. A null array is still read when the type code is 15, 16 or 17.
        /// </summary>
        protected internal override void GetAttributeValue([In] string Name, ref IntPtr AttrBuf, ref bool IsBlank, ref bool NativeBuffer)
        {
            TObjectType ObjType;
            int I = 0;
            int Offset = 0;
            int[] Indices = null;
            IntPtr Source;
            IsBlank = IsNull;
            if (!IsBlank || (FInternalItemType >= 15 && FInternalItemType < 18))
            {
                if (FCached == false || FArrayBuffer == IntPtr.Zero)
                    ReadArray();

                Indices = GetArrayIndices(Name);
                ObjType = ObjectType;

                for (I = 1; I <= (Indices != null ? Indices.Length : 0) - 1; I++)
                {
                    ObjType = ObjType[0].ObjectType;
                    if (ObjType == null)
                        System.Diagnostics.Debug.Assert(false, "Assertion failure", "D:\\Projects\\Delphi\\Dac\\InterBase\\Source\\IBCArray.pas:2116");
                }

                AttrBuf = Marshal.AllocHGlobal(ObjType[0].Size);
                NativeBuffer = false;
                try
                {
                    Offset = GetItemOffset(Indices);
                    Source = MemUtils.PtrOffset(FArrayBuffer, Offset);
                    MemUtils.CopyBuffer(Source, AttrBuf, FDescAccessor.Length);
                    switch ((TGDSDataTypes)FDescAccessor.DataType)
                    {
                        case TGDSDataTypes.blr_text:
                        case TGDSDataTypes.blr_varying:
                        case TGDSDataTypes.blr_cstring:
                        case TGDSDataTypes.blr_cstring2:
                        case TGDSDataTypes.blr_varying2:
                        case TGDSDataTypes.blr_text2:
                            {
                                // Text items get a zero byte after their Length bytes.
                                Marshal.WriteByte(AttrBuf, FDescAccessor.Length, 0);
                                break;
                            }
                    }
                }
                catch
                {
                    Marshal.FreeHGlobal(AttrBuf);
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies the item's Length bytes from Source into the buffer slot that Name addresses. No
        /// buffer yet means a zeroed one is allocated. Nothing goes to the server; the change is
        /// only marked in FModified.
        /// </summary>
        protected internal override void SetAttributeValue([In] string Name, IntPtr Source)
        {
            IntPtr Dest;
            int Offset = GetItemOffset(GetArrayIndices(Name));

            if (FArrayBuffer == IntPtr.Zero)
                AllocBuffer();

            Dest = MemUtils.PtrOffset(FArrayBuffer, Offset);
            MemUtils.CopyBuffer(Source, Dest, FDescAccessor.Length);

            FModified = true;
        }

        protected internal override bool GetAttrIsNull([In] string Name)
        {
            bool Result = false;
            Result = GetIsNull();
            return Result;
        }

        /// <summary>
        /// An owned descriptor is freed before the new pointer is taken. The new block is never
        /// owned, so Dispose will not free it. A non-null descriptor is adapted and its scale made
        /// non-negative. Then ArrayDimensions resizes the bound arrays, the bounds are copied in,
        /// and the item type code is refreshed. A zero pointer only detaches the accessor.
        /// </summary>
        protected internal void SetArrayDesc(IntPtr Desc)
        {
            if ((FArrayDesc != IntPtr.Zero && FNativeDesc))
            {
                Marshal.FreeHGlobal(FArrayDesc);
                FArrayDesc = IntPtr.Zero;
                FNativeDesc = false;
            }
            FArrayDesc = Desc;
            FDescAccessor.SetDesc(FArrayDesc);

            if (FArrayDesc != IntPtr.Zero)
            {
                IBCArrayUni.AdaptArrayDesc(FDescAccessor);
                FDescAccessor.Scale = Math.Abs(FDescAccessor.Scale);
                ArrayDimensions = FDescAccessor.Dimensions;
                int I = 0;
                for (I = 0; I <= FArrayDimensions - 1; I++)
                {
                    FArrayHighBounds[I] = FDescAccessor.GetHighBound(I);
                    FArrayLowBounds[I] = FDescAccessor.GetLowBound(I);
                }
                FInternalItemType = GetInternalItemType();
            }
        }

        protected internal IntPtr GetArrayIDPtr()
        {
            IntPtr Result = IntPtr.Zero;
            Result = FArrayID;
            return Result;
        }

        /// <summary>
        /// No native cells are allocated here, so every pointer field stays zero.
        /// </summary>
        public TCustomIBCArray()
        {
        }

        public TCustomIBCArray(IntPtr DbHandle, IntPtr TrHandle)
            : base()
        {
            Init(DbHandle, TrHandle);
        }

        public TCustomIBCArray(IntPtr DbHandle, IntPtr TrHandle, string TableName, string ColumnName)
            : base()
        {
            if (string.IsNullOrEmpty(TableName))
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidTable));

            if (string.IsNullOrEmpty(ColumnName))
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidColumn));

            FTableName = TableName;
            FColumnName = ColumnName;
            Init(DbHandle, TrHandle);
        }

        /// <summary>
        /// Both a connection and a transaction are needed for their handles to be used. If either
        /// is missing, Init stores zero handles, though the given objects are still kept.
        /// </summary>
        public TCustomIBCArray(TGDSConnection Connection, TGDSTransaction Transaction, string TableName, string ColumnName)
            : base()
        {
            FConnection = Connection;
            FTransaction = Transaction;
            if (string.IsNullOrEmpty(TableName))
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidTable));

            if (string.IsNullOrEmpty(ColumnName))
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SInvalidColumn));

            FTableName = TableName;
            FColumnName = ColumnName;

            if (FConnection != null && FTransaction != null)
                Init(FConnection.GetDatabaseHandle(), FTransaction.GetTransactionHandle());
            else
                Init(IntPtr.Zero, IntPtr.Zero);
        }

        /// <summary>
        /// Frees the item buffer and every native cell Init allocated, but the descriptor only
        /// while it is owned. The Disposed_ check makes a second call do nothing.
        /// </summary>
        public override void Dispose()
        {
            if (Disposed_ == false)
            {
                FreeBuffer();
                Marshal.FreeHGlobal(FArrayID);
                FDescAccessor.Free();
                if ((FArrayDesc != IntPtr.Zero && FNativeDesc))
                    Marshal.FreeHGlobal(FArrayDesc);
                Marshal.FreeHGlobal(FStatusVector);
                Marshal.FreeHGlobal(FDbHandle);
                Marshal.FreeHGlobal(FTrHandle);
                ObjectType.Free();
                base.Dispose();
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Drops the descriptor and zeroes the ID. The item buffer is left as it is.
        /// </summary>
        public override void Disconnect()
        {
            SetArrayDesc(IntPtr.Zero);
            ArrayID = 0;
        }

        /// <summary>
        /// Looks up the column's descriptor by table and column name, passed as ANSI strings, into
        /// FArrayDesc. The declared dimensions, bounds and type code are then refreshed from it.
        /// The two name strings are freed even if the lookup fails.
        /// </summary>
        public void GetArrayInfo()
        {
            FDescAccessor.Clear();
            IntPtr AnsiTableName = Marshal.StringToHGlobalAnsi(new AnsiString(FTableName));
            IntPtr AnsiColumnName = Marshal.StringToHGlobalAnsi(new AnsiString(FColumnName));

            int I = 0;
            int Status;
            try
            {
                GDS.Busy();
                Status = GDS.isc_array_lookup_bounds(FStatusVector, FDbHandle, FTrHandle, AnsiTableName,
                  AnsiColumnName, FArrayDesc
                );
                GDS.Release();
                Check(Status);
                FDescAccessor.Scale = Math.Abs(FDescAccessor.Scale);
                ArrayDimensions = FDescAccessor.Dimensions;
                for (I = 0; I <= FArrayDimensions - 1; I++)
                {
                    FArrayHighBounds[I] = FDescAccessor.GetHighBound(I);
                    FArrayLowBounds[I] = FDescAccessor.GetLowBound(I);
                }
                FInternalItemType = GetInternalItemType();
            }
            finally
            {
                Marshal.FreeHGlobal(AnsiTableName);
                Marshal.FreeHGlobal(AnsiColumnName);
            }
        }

        /// <summary>
        /// Starts from a zeroed buffer and a zero ID, so the put creates a new array with zeroed
        /// items and stores its ID. The buffer stays only in cached mode.
        /// </summary>
        public void CreateTemporaryArray()
        {
            AllocBuffer();
            SetArrayID(0);
            FDescAccessor.DescVersion = 2;
            WriteArray();
            if (!FCached)
                FreeBuffer();
        }

        /// <summary>
        /// Always replaces the buffer with a zeroed one sized by the current descriptor. The region
        /// the descriptor describes is then fetched from the array FArrayID names.
        /// </summary>
        public void ReadArray()
        {
            int Status;
            IntPtr pBufSize = IntPtr.Zero;

            AllocBuffer();
            pBufSize = Marshal.AllocHGlobal(4);
            try
            {
                Marshal.WriteInt32(pBufSize, GetCachedSize());
                GDS.Busy();
                Status = GDS.isc_array_get_slice(FStatusVector, FDbHandle, FTrHandle, FArrayID,
                  FArrayDesc, FArrayBuffer, pBufSize
                );
                GDS.Release();
                Check(Status);
            }
            finally
            {
                Marshal.FreeHGlobal(pBufSize);
            }
        }

        /// <summary>
        /// Narrows the descriptor to the given pairs, then reads. The descriptor stays narrowed
        /// afterwards, so later size and offset calls see only the slice. GetItemValue saves and
        /// restores the full descriptor around its use of this.
        /// </summary>
        public void ReadArraySlice(params int[] Bounds)
        {
            int I = 0;

            CheckBounds(Bounds);
            FDescAccessor.Dimensions = (short)(((Bounds != null ? Bounds.Length : 0) - 1 + 1) / 2);
            for (I = 0; I <= FDescAccessor.Dimensions - 1; I++)
            {
                FDescAccessor.set_LowBound(I, (short)Bounds[I * 2]);
                FDescAccessor[I] = (short)Bounds[I * 2 + 1];
            }
            ReadArray();
        }

        /// <summary>
        /// Each index becomes a one-item pair. Example: (2, 3) becomes (2,2,3,3).
        /// </summary>
        public void ReadArrayItem(params int[] Indices)
        {
            int I = 0;
            int[] Bounds = new int[(Indices != null ? Indices.Length : 0) * 2];

            for (I = 0; I <= (Indices != null ? Indices.Length : 0) - 1; I++)
            {
                Bounds[I * 2] = Indices[I];
                Bounds[I * 2 + 1] = Indices[I];
            }
            ReadArraySlice(Bounds);
        }

        /// <summary>
        /// Writes the whole buffer as the descriptor currently describes it.
        /// </summary>
        public void WriteArray()
        {
            PutArray(0, GetCachedSize());
        }

        public void WriteArraySlice(params int[] Bounds)
        {
            IntPtr FullDesc;
            int Offset = 0;
            int Size = 0;
            int I = 0;
            TARRAYDESCType AType;

            // Only a cached array, or one holding a buffer, is written; otherwise this call does
            // nothing.
            if (FCached || FArrayBuffer != IntPtr.Zero)
            {
                CheckBounds(Bounds);

                // The saved copy must match the descriptor layout Init chose, which depends on the
                // same version test.
                if (GDS.Version >= (Currency)7)
                    AType = TARRAYDESCType.adGDS7;
                else
                    AType = TARRAYDESCType.adGDS;

                FullDesc = Marshal.AllocHGlobal(IBCArrayUni.ARRAYDESC_LENGTH(AType));
                try
                {
                    MemUtils.CopyBuffer(FArrayDesc, FullDesc, IBCArrayUni.ARRAYDESC_LENGTH(AType));
                    try
                    {
                        // The offset is taken in the buffer's layout, before the narrowing.
                        Offset = GetSliceOffset(Bounds);
                        FDescAccessor.Dimensions = (short)(((Bounds != null ? Bounds.Length : 0) - 1 + 1) / 2);
                        for (I = 0; I <= FDescAccessor.Dimensions - 1; I++)
                        {
                            FDescAccessor.set_LowBound(I, (short)Bounds[I * 2]);
                            FDescAccessor[I] = (short)Bounds[I * 2 + 1];
                        }

                        Size = GetSliceSize(Bounds);
                        PutArray(Offset, Size);
                    }
                    finally
                    {
                        // The full descriptor is copied back even when the put fails, so later
                        // offset computations see the whole array again.
                        MemUtils.CopyBuffer(FullDesc, FArrayDesc, IBCArrayUni.ARRAYDESC_LENGTH(AType));
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(FullDesc);
                }
            }

        }

        /// <summary>
        /// When uncached, a zeroed array is written at once. When cached, the held buffer is
        /// zeroed, or a zeroed one allocated; nothing is written and FModified is not set.
        /// </summary>
        public void ClearArray()
        {
            if (!Cached || FArrayBuffer == IntPtr.Zero)
                AllocBuffer();
            else
                MemUtils.FillChar(FArrayBuffer, GetCachedSize(), 0);
            // The uncached branch sends the zeroed buffer as the whole array, then frees it.
            if (!Cached)
            {
                WriteArray();
                FreeBuffer();
            }
        }

        /// <summary>
        /// The buffer is freed when sizes differ, so AllocBuffer below sizes it for the adopted
        /// descriptor. The handles are copied before ArrayID, because each handle setter zeroes the
        /// ID on a change. The source's descriptor block is shared, not copied.
        /// </summary>
        public void Assign(TCustomIBCArray Source)
        {
            FCached = Source.FCached;

            if (GetCachedSize() != Source.GetCachedSize())
                FreeBuffer();

            DbHandle = Source.DbHandle;
            TrHandle = Source.TrHandle;
            FTableName = Source.FTableName;
            FColumnName = Source.FColumnName;
            ArrayID = Source.ArrayID;
            SetArrayDesc(Source.FArrayDesc);

            if (Source.FArrayBuffer != IntPtr.Zero)
            {
                if (FArrayBuffer == IntPtr.Zero)
                    AllocBuffer();
                // Copies GetCachedSize bytes, measured on the descriptor just adopted from Source.
                MemUtils.CopyBuffer(Source.FArrayBuffer, FArrayBuffer, GetCachedSize());
            }
        }


        #region Properties

        /// <summary>
        /// True after a cached edit not yet sent. PutArray clears it.
        /// </summary>
        [Browsable(false)]
        public bool Modified
        {
            get
            {
                return FModified;
            }
        }

        [Browsable(false)]
        public TGDS GDS
        {
            get
            {
                return GetGDS();
            }
        }

        [Browsable(false)]
        public IntPtr DbHandle
        {
            get { return GetDbHandle(); }
            set { SetDbHandle(value); }
        }

        [Browsable(false)]
        public IntPtr TrHandle
        {
            get { return GetTrHandle(); }
            set { SetTrHandle(value); }
        }

        [Browsable(false)]
        public TGDSConnection Connection
        {
            get { return FConnection; }
            set { SetConnection(value); }
        }

        [Browsable(false)]
        public TGDSTransaction Transaction
        {
            get { return FTransaction; }
            set { SetTransaction(value); }
        }

        [Browsable(false)]
        public TIBCArrayType ArrayType
        {
            get { return GetArrayType(); }
            set { SetArrayType(value); }
        }

        [Browsable(false)]
        public string TableName
        {
            get
            {
                return FTableName;
            }
            [param: In]
            set
            {
                SetTableName(value);
            }
        }

        [Browsable(false)]
        public string ColumnName
        {
            get
            {
                return FColumnName;
            }
            [param: In]
            set
            {
                SetColumnName(value);
            }
        }

        [Browsable(false)]
        public long ArrayID
        {
            get
            {
                return GetArrayID();
            }
            [param: In]
            set
            {
                SetArrayID(value);
            }
        }

        [Browsable(false)]
        public int ArrayDimensions
        {
            get
            {
                return FArrayDimensions;
            }
            set
            {
                SetArrayDimensions(value);
            }
        }

        /// <summary>
        /// The indexer reads and writes low bounds. get_ArrayHighBound and set_ArrayHighBound below
        /// cover the high bounds of the declared shape.
        /// </summary>
        [IndexerName("ArrayLowBound")]
        [Browsable(false)]
        public int this[int Dimension]
        {
            get
            {
                return GetArrayLowBound(Dimension);
            }
            set
            {
                SetArrayLowBound(Dimension, value);
            }
        }
        [SpecialName]
        public int get_ArrayHighBound(int Dimension)
        {
            return GetArrayHighBound(Dimension);
        }
        [SpecialName]
        public void set_ArrayHighBound(int Dimension, int Value)
        {
            SetArrayHighBound(Dimension, Value);
        }

        [Browsable(false)]
        public int ArraySize
        {
            get { return GetArraySize(); }
        }

        [Browsable(false)]
        public bool Cached
        {
            get { return FCached; }
            set { SetCached(value); }
        }

        [Browsable(false)]
        public bool IsNull
        {
            get { return GetIsNull(); }
            [param: In]
            set { SetIsNull(value); }
        }

        [Browsable(false)]
        public int CachedDimensions
        {
            get { return GetCachedDimensions(); }
        }

        [SpecialName]
        public int get_CachedLowBound(int Dimension)
        {
            return GetCachedLowBound(Dimension);
        }
        [SpecialName]
        public int get_CachedHighBound(int Dimension)
        {
            return GetCachedHighBound(Dimension);
        }

        [Browsable(false)]
        public int CachedSize
        {
            get { return GetCachedSize(); }
        }

        [Browsable(false)]
        public int ItemSize
        {
            get { return GetItemSize(); }
            set { SetItemSize(value); }
        }

        [Browsable(false)]
        public int ItemScale
        {
            get { return GetItemScale(); }
            set { SetItemScale(value); }
        }

        /// <summary>
        /// Reading returns a variant array of all items, and writing replaces them; see GetItems
        /// and SetItems.
        /// </summary>
        [Browsable(false)]
        public object Items
        {
            [return: Variant]
            get { return GetItems(); }
            [param: In]
            [param: Variant]
            set { SetItems(value); }
        }

        /// <summary>
        /// Uncached, only the slice is read, and BufToVarArray then finds it at offset 0 of the
        /// narrowed descriptor. Cached with a buffer, the slice is taken from the full buffer at
        /// its computed offset.
        /// </summary>
        [return: Variant]
        public object GetItemsSlice(params int[] Bounds)
        {
            if (FCached == false || FArrayBuffer == IntPtr.Zero)
                ReadArraySlice(Bounds);

            object Result = BufToVarArray(Bounds);

            if (FCached == false)
                FreeBuffer();

            return Result;
        }

        /// <summary>
        /// The slice bounds are the variant's own bounds, so its indices must be valid array
        /// indices; CheckBounds enforces this. Uncached, a fresh full-size buffer receives the
        /// values and WriteArraySlice sends that region.
        /// </summary>
        public void SetItemsSlice([In] [Variant] object Values)
        {
            int I = 0;

            if (Variants.VarIsEmpty(Values) || Variants.VarIsNull(Values))
                ClearArray();
            else
            if (Variants.VarIsArray(Values))
            {
                if (FCached == false)
                    AllocBuffer();

                int[] Bounds = new int[Variants.VarArrayDimCount(Values) * 2];

                for (I = 0; I <= ((Bounds != null ? Bounds.Length : 0) - 1 + 1) / 2 - 1; I++)
                {
                    Bounds[I * 2] = Variants.VarArrayLowBound(Values, I + 1);
                    Bounds[I * 2 + 1] = Variants.VarArrayHighBound(Values, I + 1);
                }

                CheckBounds(Bounds);
                VarArrayToBuf(Values);

                if (FCached == false)
                {
                    WriteArraySlice(Bounds);
                    FreeBuffer();
                }
                else
                    FModified = true;
            }
            else
                throw new Exception(IBCClassesUni.GetString(IBCConstsUni.SVarIsNotArray));
        }

        /// <summary>
        /// Uncached, the indices are checked against the declared bounds and a one-item slice is
        /// read under a saved descriptor, so the item is at offset 0. Cached, they are checked
        /// against the descriptor, and the whole array is read if no buffer is held.
        /// </summary>
        [return: Variant]
        public object GetItemValue(params int[] Indices)
        {
            int Ofs = 0;
            TARRAYDESCType AType;
            IntPtr FullDesc;
            if (FCached == false)
            {
                CheckArrayIndices(Indices);
                if (GDS.Version >= (Currency)7)
                    AType = TARRAYDESCType.adGDS7;
                else
                    AType = TARRAYDESCType.adGDS;
                FullDesc = Marshal.AllocHGlobal(IBCArrayUni.ARRAYDESC_LENGTH(AType));
                try
                {
                    MemUtils.CopyBuffer(FArrayDesc, FullDesc, IBCArrayUni.ARRAYDESC_LENGTH(AType));
                    try
                    {
                        ReadArrayItem(Indices);
                    }
                    finally
                    {
                        MemUtils.CopyBuffer(FullDesc, FArrayDesc, IBCArrayUni.ARRAYDESC_LENGTH(AType));
                    }
                }
                finally
                {
                    Marshal.FreeHGlobal(FullDesc);
                }
                Ofs = 0;
            }
            else
            {
                CheckCachedIndices(Indices);
                if (FArrayBuffer == IntPtr.Zero)
                    ReadArray();
                Ofs = GetItemOffset(Indices);
            }
            object Result = BufItemToVariant(Ofs);

            if (FCached == false)
                FreeBuffer();

            return Result;
        }

        /// <summary>
        /// Uncached, the descriptor is narrowed to the single item, and a one-item buffer is filled
        /// at offset 0 and put. The full descriptor is then restored. Cached, the item is written
        /// into the buffer at its offset and only FModified is set. No index check is made here.
        /// </summary>
        public void SetItemValue(int[] Indices, [Variant] object Value)
        {
            int Ofs = 0;
            int I = 0;
            TARRAYDESCType Desc;
            IntPtr FullDesc = IntPtr.Zero;

            // Only the uncached branch uses this value, after the version test resets it.
            Desc = TARRAYDESCType.adGDS7;

            if (FCached == false)
            {

                if (GDS.Version >= (Currency)7)
                    Desc = TARRAYDESCType.adGDS7;
                else
                    Desc = TARRAYDESCType.adGDS;

                FullDesc = Marshal.AllocHGlobal(IBCArrayUni.ARRAYDESC_LENGTH(Desc));
                MemUtils.CopyBuffer(FArrayDesc, FullDesc, IBCArrayUni.ARRAYDESC_LENGTH(Desc));
                FDescAccessor.Dimensions = (short)((Indices != null ? Indices.Length : 0));
                for (I = 0; I <= FDescAccessor.Dimensions - 1; I++)
                {
                    FDescAccessor.set_LowBound(I, (short)Indices[I]);
                    FDescAccessor[I] = (short)Indices[I];
                }
                AllocBuffer();
                Ofs = 0;
            }
            else
            {
                if (FArrayBuffer == IntPtr.Zero)
                    AllocBuffer();
                Ofs = GetItemOffset(Indices);
            }
            VariantToBufItem(Value, Ofs);

            if (FCached == false)
            {
                PutArray(0, GetItemSize());
                if (FullDesc != IntPtr.Zero)
                {
                    MemUtils.CopyBuffer(FullDesc, FArrayDesc, IBCArrayUni.ARRAYDESC_LENGTH(Desc));
                    Marshal.FreeHGlobal(FullDesc);
                }
                FreeBuffer();
            }
            else
                FModified = true;
        }

        /// <summary>
        /// Each typed accessor acts only when the item type code matches. Otherwise getters return
        /// "", 0 or a zero date, and setters do nothing.
        /// </summary>
        public string GetItemAsString(params int[] Indices)
        {
            string Result = null;

            if (FInternalItemType == 1)
                Result = Convert.ToString(GetItemValue(Indices));
            else
                Result = "";

            return Result;
        }

        public void SetItemAsString(int[] Indices, string Value)
        {
            if (FInternalItemType == 1)
                SetItemValue(Indices, VariantHelper.op_Implicit(Value));
        }

        public string GetItemAsWideString(params int[] Indices)
        {
            string Result = null;

            // Code 25 reads the value directly, and code 1 falls back to GetItemAsString.
            if (FInternalItemType == 25)
                Result = Convert.ToString(GetItemValue(Indices));
            else
            if (FInternalItemType == 1)
                Result = GetItemAsString(Indices);
            else
                Result = "";

            return Result;
        }

        public void SetItemAsWideString(int[] Indices, string Value)
        {

            switch (FInternalItemType)
            {
                case 1:
                case 25:
                    {
                        SetItemValue(Indices, VariantHelper.op_Implicit(Value));
                        break;
                    }
            }

        }

        public int GetItemAsInteger(params int[] Indices)
        {
            int Result = 0;

            if (FInternalItemType == 4)
                Result = Convert.ToInt32(GetItemValue(Indices));
            else
                Result = 0;

            return Result;
        }

        public void SetItemAsInteger(int[] Indices, int Value)
        {
            if (FInternalItemType == 4)
                SetItemValue(Indices, VariantHelper.op_Implicit(Value));
        }

        public short GetItemAsSmallInt(params int[] Indices)
        {
            short Result = 0;

            if (FInternalItemType == 3)
                Result = (Int16)Convert.ToInt32(GetItemValue(Indices));
            else
                Result = 0;

            return Result;
        }

        public void SetItemAsSmallInt(int[] Indices, short Value)
        {
            if (FInternalItemType == 3)
                SetItemValue(Indices, VariantHelper.op_Implicit(Value));
        }

        public double GetItemAsFloat(params int[] Indices)
        {
            double Result = 0;

            if (FInternalItemType == 5)
                Result = Convert.ToDouble(GetItemValue(Indices));
            else
                Result = 0;

            return Result;
        }

        public void SetItemAsFloat(int[] Indices, double Value)
        {
            if (FInternalItemType == 5)
                SetItemValue(Indices, VariantHelper.op_Implicit(Value));
        }

        public TDateTime GetItemAsDateTime(params int[] Indices)
        {
            TDateTime Result = (TDateTime)0;

            switch (FInternalItemType)
            {
                // Codes 6, 7 and 8 all return the TDateTime that BufItemToVariant builds.
                case 6:
                case 7:
                case 8:
                    {
                        Result = (TDateTime)GetItemValue(Indices);
                        break;
                    }

                default:
                    {
                        Result = (TDateTime)0;
                        break;
                    }

            }

            return Result;
        }

        public void SetItemAsDateTime(int[] Indices, TDateTime Value)
        {

            switch (FInternalItemType)
            {
                case 6:
                case 7:
                case 8:
                    {
                        SetItemValue(Indices, VariantHelper.op_Implicit(Value));
                        break;
                    }
            }

        }

        [Browsable(false)]
        public string AsString
        {
            get { return GetAsString(); }
            set { SetAsString(value); }
        }

        #endregion Properties

        /// <summary>
        /// Computes the row-major item number, recursing from the last index to the first while the
        /// stride grows by each dimension's extent. Example: descriptor [1..3] x [0..4], indices
        /// (2, 3): (3-0)*1 = 3, stride 5, (2-1)*5 = 5, item 8.
        /// </summary>
        private static int ComputeItemOffset([In] TCustomIBCArray Self, [In] ref IndicesHolder Holder, int Index, int SubCount)
        {
            int Result = 0;
            Result = (Holder.Indices[Index] - Self.FDescAccessor.get_LowBound(Index)) * SubCount;
            if (Index != 0)
            {
                SubCount *= Self.FDescAccessor[Index] - Self.FDescAccessor.get_LowBound(Index) + 1;
                Result += ComputeItemOffset(Self, ref Holder, Index - 1, SubCount);
            }

            return Result;
        }

        /// <summary>
        /// Advances the indices like an odometer, with the last dimension fastest. When every index
        /// is at its high bound, all wrap back to the low bounds.
        /// </summary>
        private static void AdvanceResultIndices([In] ref ResultIndexState State)
        {
            for (int i = Variants.VarArrayDimCount(State.Result) - 1; i >= 0; i--)
            {
                if (State.Indices[i] == Variants.VarArrayHighBound(State.Result, i + 1))
                    State.Indices[i] = Variants.VarArrayLowBound(State.Result, i + 1);
                else
                {
                    State.Indices[i]++;
                    break;
                }
            }
        }

        /// <summary>
        /// Works the same way as AdvanceResultIndices, but over the bounds of the input variant
        /// array.
        /// </summary>
        private static void AdvanceValueIndices([In] ref ValueIndexState State)
        {
            for (int i = Variants.VarArrayDimCount(State.Values) - 1; i >= 0; i--)
            {
                if (State.Indices[i] == Variants.VarArrayHighBound(State.Values, i + 1))
                    State.Indices[i] = Variants.VarArrayLowBound(State.Values, i + 1);
                else
                {
                    State.Indices[i]++;
                    break;
                }
            }
        }

        /// <summary>
        /// Advances the indices and appends the text that follows item CurrentItem. A move within
        /// the last dimension adds "; ". Each dimension that wraps adds ")". Where an outer index
        /// still has room, ", " follows, and then the closed brackets are reopened unless this was
        /// the last item. Example [1..2] x [1..2]: after item 1 ")" ", " "(", and after item 3
        /// "))".
        /// </summary>
        private static void AppendArrayLiteralSeparators([In] ref ValueResultState State, int CurrentItem)
        {
            int I = 0;
            int R = 0;
            int J = 0;
            for (I = Variants.VarArrayDimCount(State.Values) - 1; I >= 0; I--)
            {
                if (State.Indices[I] == Variants.VarArrayHighBound(State.Values, I + 1))
                {
                    State.Indices[I] = Variants.VarArrayLowBound(State.Values, I + 1);
                    State.Result = State.Result + ")";
                    R++;
                    if (I > 0 && State.Indices[I - 1] < Variants.VarArrayHighBound(State.Values, I))
                    {
                        State.Result = State.Result + ", ";
                        if (CurrentItem < State.ItemCount - 1)
                        {
                            for (J = R - 1; J >= 0; J--)
                                State.Result = State.Result + "(";
                            R = 0;
                        }
                    }
                }
                else
                {
                    State.Indices[I]++;
                    if (I != Variants.VarArrayDimCount(State.Values) - 1)
                        break;

                    State.Result = State.Result + "; ";
                    break;
                }
            }

        }

        /// <summary>
        /// Uses the same odometer order as AdvanceResultIndices, but bounded by the descriptor, so
        /// SetAsString fills items in buffer order.
        /// </summary>
        private static void AdvanceSliceIndices([In] ref IndexBuffer Buffer, [In] TCustomIBCArray Self)
        {
            int I = 0;

            for (I = Self.FDescAccessor.Dimensions - 1; I >= 0; I--)
            {
                if (Buffer.Indices[I] == Self.FDescAccessor[I])
                    Buffer.Indices[I] = Self.FDescAccessor.get_LowBound(I);
                else
                {
                    Buffer.Indices[I]++;
                    break;
                }
            }

        }
    }
}
