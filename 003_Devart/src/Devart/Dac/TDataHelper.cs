/*
 * Wraps a TData record set with one unmanaged record buffer that every field read and write goes
 * through. A caller must call AllocBuffer before any other record or field call. To add a row,
 * call InitRecord, set values through the indexer, then call AppendRecord; to walk rows, call
 * NextRecord in a loop and read values through the indexer. Dispose, or a later AllocBuffer,
 * releases the buffer. The remaining members pass object and class queries on to TObjectHelper,
 * and the nested class reference and TCRMetaDataClass supply type handles for the runtime's class
 * model.
 */
namespace Devart.Dac
{
    using System;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    [TUnitName("Devart.Dac.CRAccess")]
    public partial class TDataHelper : IDisposable
    {
        /// <summary>
        /// The record set that defines the field layout; every buffer operation is delegated to it.
        /// </summary>
        internal TData FData;
        /// <summary>
        /// Unmanaged record buffer, IntPtr.Zero while none is held; it is filled by
        /// FData.AllocRecBuf and released here with Marshal.FreeHGlobal.
        /// </summary>
        internal IntPtr FRecBuf;
        protected internal bool Disposed_;

        public TDataHelper(TData Data)
        {
            FData = Data;
        }

        public virtual void Dispose()
        {

            // The flag makes a second Dispose call do nothing.
            if ( Disposed_ == false )
            {
                FreeBuffer();
                Disposed_ = true;
            }
        }

        internal void FreeBuffer()
        {
            if (FRecBuf != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(FRecBuf);
                // Resetting to zero lets FreeBuffer run again, from Dispose or AllocBuffer,
                // without freeing the same memory twice.
                FRecBuf = IntPtr.Zero;
            }
        }

        [return: Variant]
        internal object GetFieldValue(int Index)
        {
            object result = null;
            // The index is cast to ushort, so only 0 to 65535 pass through unchanged; for example,
            // 65536 becomes 0. TData reads the field from FRecBuf into result.
            FData.GetFieldAsVariant((ushort)Index, FRecBuf, ref result);
            return result;
        }

        internal void SetFieldValue(int Index, [In] [Variant] object Value)
        {
            FData.PutFieldAsVariant((ushort)Index, FRecBuf, Value, false);
        }

        public void AllocBuffer()
        {
            // Any earlier buffer is released first so that repeated calls do not leak, and TData
            // then supplies the new buffer.
            FreeBuffer();
            FData.AllocRecBuf(ref FRecBuf);
        }

        public void InitRecord()
        {
            FData.InitRecord(FRecBuf);
            // Complex fields are created in the buffer only when the record set has them; plain
            // records need only the InitRecord step.
            if (FData.HasComplexFields)
            {
                FData.CreateComplexFields(FRecBuf, true);
            }
        }

        public void AppendRecord()
        {
            FData.AppendRecord(FRecBuf);
        }

        public bool NextRecord()
        {
            FData.GetNextRecord(FRecBuf);
            // Returns false once the fetch reaches end of data, so a while loop over NextRecord
            // stops after the last row.
            bool result = !FData.Eof;
            return result;
        }

        [IndexerName("FieldValues")]
        [Browsable(false)]
        public object this[int Index]
        {
            [return: Variant]
            get
            {
                object result = this.GetFieldValue(Index);
                return result;
            }
            [param: In]
            [param: Variant]
            set
            {
                SetFieldValue(Index, value);
            }
        }

        public void Free()
        {
            // This and the lifetime and class queries below pass this instance or its class
            // reference to TObjectHelper.
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            ClassReference result = TObjectHelper.ClassType(this);
            return result;
        }

        [TMethod(4u)]
        public static string ClassName(TDataHelper.DataHelperClassRef Self)
        {
            string result = TObjectHelper.ClassName(Self);
            return result;
        }

        [TMethod(4u)]
        public static bool ClassNameIs(TDataHelper.DataHelperClassRef Self, [In] string Name)
        {
            bool result = TObjectHelper.ClassNameIs(Self, Name);
            return result;
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(TDataHelper.DataHelperClassRef Self)
        {
            ClassReference result = TObjectHelper.ClassParent(Self);
            return result;
        }

        [TMethod(4u)]
        public static Type ClassInfo(TDataHelper.DataHelperClassRef Self)
        {
            Type result = TObjectHelper.ClassInfo(Self);
            return result;
        }

        [TMethod(4u)]
        public static bool InheritsFrom(TDataHelper.DataHelperClassRef Self, ClassReference AClass)
        {
            bool result = TObjectHelper.InheritsFrom(Self, AClass);
            return result;
        }

        [TMethod(4u)]
        public static System.Reflection.MemberInfo MethodAddress(TDataHelper.DataHelperClassRef Self, [In] string AName)
        {
            System.Reflection.MemberInfo result = TObjectHelper.MethodAddress(Self, AName);
            return result;
        }

        [TMethod(4u)]
        public static string MethodName(TDataHelper.DataHelperClassRef Self, System.Reflection.MemberInfo ACode)
        {
            string result = TObjectHelper.MethodName(Self, ACode);
            return result;
        }

        public object FieldAddress([In] string AName)
        {
            object result = TObjectHelper.FieldAddress(this, AName);
            return result;
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }


        static TDataHelper()
        {
            // Runs the CRAccess unit's class constructor so that its setup is complete before this
            // type is used.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            return;
        }
        [global::System.CLSCompliant(false), global::System.Runtime.InteropServices.ComVisible(false)]
        public class DataHelperClassRef : Elrevia.Delphi.ClassReference
        {
            public static DataHelperClassRef Instance;
            public DataHelperClassRef()
            {
                FInstanceTypeHandle = typeof(TDataHelper).TypeHandle;
            }
            static DataHelperClassRef()
            {
                // The shared Instance is created before TDataHelper's static constructor is forced
                // to run.
                Instance = new DataHelperClassRef();
                global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TDataHelper).TypeHandle);
            }
        }
    }

    #region Class TCRMetaDataClass
    [TClassRef(typeof(TCRMetaData))]
    public class TCRMetaDataClass : Elrevia.Delphi.TAliasTypeBase
    {

        public TCRMetaDataClass()
            : base()
        {
            return;
        }

        public Type GetOriginalType()
        {
            // Returns the nested factory type, not TCRMetaData itself.
            Type result = typeof(TCRMetaData.CRMetaDataFactory);
            return result;
        }
    }

    #endregion
}
