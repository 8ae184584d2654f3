/*
 * Presents a single OraRef as a data source holding at most one record. InternalInitFields builds
 * one "REF" field from the reference's object type and adds that type's nested fields beneath it.
 * The cursor methods only move between BOF, the single record and EOF. The reference is
 * reference-counted through SetRef and released on Dispose. Record buffers store GC handles to
 * OraDbObject, OraLobValue and OraRef instances, which CreateComplexFields allocates,
 * CopyComplexFields assigns and FreeComplexFields frees.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Devart.Dac;
using Devart.Dac.Units;
using Elrevia.Vcl;
using Elrevia.Delphi;

namespace Devart.Odac
{
    using System;
    using System.Runtime.InteropServices;

    using Devart.Dac;
    using Devart.Dac.Units;
    using Elrevia.Vcl;

    using PChar = System.IntPtr;
  
    [TUnitName("Devart.Odac.OraObjects")]
    public partial class TRefData : TData
    {
        #region Variables
        /// <summary>
        /// The referenced object, on which SetRef holds one AddRef for as long as it is assigned
        /// here.
        /// </summary>
        internal OraRef FRef;
        /// <summary>
        /// When false, the REF field is marked as a hidden object.
        /// </summary>
        internal bool FIncludeObjectField;
        #endregion
    
        #region Protected methods
        /// <summary>
        /// Assigning the object that is already held does nothing, so it is never released before
        /// being re-added. Otherwise the old reference is released and the new one AddRef'd, and
        /// null is accepted on either side.
        /// </summary>
        internal void SetRef(OraRef Value)
        {
            if (!Equals(Value, FRef))
            {
                if (FRef != null) FRef.Release();
                FRef = Value;
                if (FRef != null) FRef.AddRef();
            }
        }
        #endregion
    
        #region Protected overrides methods
        /// <summary>
        /// Fails preparation when no reference has been assigned, so the data source cannot open
        /// without Ref.
        /// </summary>
        protected internal override void InternalPrepare()
        {
            if (FRef == null)
                Devart.Odac.Units.OraError.RaiseError("Reference is not defined");
        }
    
        protected internal override void InternalOpen(
            [DefaultParameterValue(false)] bool DisableInitFields)
        {
            base.InternalOpen(DisableInitFields);
            // Clears EOF after the base open so that the cursor can reach the single record.
            FEOF = false;
            if (!DisableInitFields) InitFields();
        }
    
        /// <summary>
        /// Uses field number 1, sized as one pointer because the record buffer stores a GC handle
        /// rather than the object itself. InitObjectFields then adds the object type's attributes
        /// as child fields of this descriptor.
        /// </summary>
        protected internal unsafe override void InternalInitFields()
        {
            TFieldDesc Desc;
            TObjectType ObjType = FRef.ObjectType;
            Desc = new TFieldDesc();
            Desc.Name = "REF";
            Desc.DataType = ObjType.DataType;
            Desc.Size = sizeof(IntPtr);
            Desc.ObjectType = ObjType;
            Desc.HiddenObject = !FIncludeObjectField;
            Desc.FieldNo = 1;
            FFields.Add(Desc);
            InitObjectFields(ObjType, Desc);
        }
        #endregion
    
        #region Constuctors/Destructor
        public TRefData() : base()
        {
            FRequireEmptyStrToNull = true;
        }

        /// <summary>
        /// Disposes the base data first and then drops this object's hold on the reference. The
        /// Disposed_ flag makes any later call do nothing.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                base.Dispose();
                if (FRef != null) FRef.Release();
                Disposed_ = true;
            }
        }
        #endregion
    
        #region Public methods
        /// <summary>
        /// Frees and reinitializes the data, then opens with field initialization enabled, so the
        /// field list is rebuilt from the current Ref.
        /// </summary>
        public override void Reopen()
        {
            FreeData();
            InitData();
            InternalOpen(false);
        }
    
        /// <summary>
        /// Writes the reference's GC handle into the first pointer slot of RecBuf. When the cursor
        /// is not on the record, or the reference is null, the buffer is left untouched.
        /// </summary>
        public override void GetRecord(IntPtr RecBuf)
        {
            if (!FEOF && !FBOF && !FRef.IsNull)
                Marshal.WriteIntPtr(RecBuf, FRef.GCHandle);
        }
    
        /// <summary>
        /// From BOF with a non-null reference, the cursor moves onto the record and fills the
        /// buffer. From BOF with a null reference, or from the record, it moves to EOF. At EOF it
        /// does nothing, so at most one record is ever seen.
        /// </summary>
        public override void GetNextRecord(IntPtr RecBuf)
        {
            if (!Eof)
                if (Bof)
                    if (!FRef.IsNull)
                    {
                        FBOF = false;
                        GetRecord(RecBuf);
                    }
                    else
                        FEOF = true;
                else
                    FEOF = true;
        }
    
        /// <summary>
        /// Mirrors GetNextRecord: from EOF with a non-null reference it steps back onto the record,
        /// and otherwise it moves to BOF.
        /// </summary>
        public override void GetPriorRecord(IntPtr RecBuf)
        {
            if (!Bof)
                if (Eof)
                    if (!FRef.IsNull)
                    {
                        FEOF = false;
                        GetRecord(RecBuf);
                    }
                    else
                        FBOF = true;
                else
                    FBOF = true;
        }
    
        public override void PutRecord(IntPtr RecBuf)
        {
            if (!FEOF && !FBOF && !FRef.IsNull)
            {
                // Asserts that the handle in the buffer still points to the current reference.
                if (!Equals(FRef, MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf))))
                    Elrevia.Delphi.Units.System.AssertFailure("Assertion failure",
                        @"D:\Projects\Delphi\Dac\Oracle\Source\OraObjects.pas", 4767);
                // Assigns directly to FRef, bypassing SetRef, so no Release or AddRef happens
                // here.
                FRef = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf)) as OraRef;
            }
        }
    
        public override void AppendRecord(IntPtr RecBuf)
        {
        }
    
        /// <summary>
        /// Insertion is routed to AppendRecord, whose body is empty, so inserting changes nothing.
        /// </summary>
        public override void InsertRecord(IntPtr RecBuf)
        {
            AppendRecord(RecBuf);
        }
    
        /// <summary>
        /// Requires a non-null reference: it marks the referenced object as updated, then flushes
        /// it.
        /// </summary>
        public override void UpdateRecord(IntPtr RecBuf)
        {
            FRef.MarkUpdate();
            FRef.Flush();
        }
    
        public override void DeleteRecord()
        {
        }
    
        public override void CreateComplexFields(IntPtr RecBuf, bool WithBlob)
        {
            int i;
            OraDbObject Obj;
            IntPtr P;
            
            base.CreateComplexFields(RecBuf, WithBlob);
            for (int _i = 0, _to = this.FieldCount - 1 ; _i <= _to ; _i++) 
            {
                i = _i;
                // Selects only top-level fields, and skips blob-type fields unless WithBlob is
                // true. The blob-type check comes from this instance's class metadata.
                if (!Fields[i].HasParent() && (!(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as BlobFieldTypes).IsBlobFieldType(Fields[i].DataType) | WithBlob))
                {
                    P = MemUtils.PtrOffset(RecBuf, Fields[i].Offset);
                    switch (Fields[i].DataType)
                    {
                        // Object values are allocated in the reference's service context with its
                        // error handle, and their GC handle is stored at the field's offset.
                        case 15:
                            Obj = new OraDbObject(Fields[i].ObjectType as OraObjectType);
                            Obj.OCIError = FRef.OCIError;
                            Obj.AllocObject(FRef.OCISvcCtx);
                            Marshal.WriteIntPtr(P, Obj.GCHandle);
                            break;
                        
                        case 116:
                            Obj = new OraLobValue(Fields[i].ObjectType as OraObjectType);
                            Obj.OCIError = FRef.OCIError;
                            Obj.AllocObject(FRef.OCISvcCtx);
                            Marshal.WriteIntPtr(P, Obj.GCHandle);
                            break;
                        
                        // Unlike cases 15 and 116, a reference field gets only the error handle
                        // and no AllocObject call.
                        case 16:
                            OraRef Object;
              
                            Object = new OraRef(Fields[i].ObjectType as OraObjectType);
                            Object.OCIError = FRef.OCIError;
                            Marshal.WriteIntPtr(P, Object.GCHandle);
                            break;
                    }
                }
            }
        }
    
        public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
        {
            int i;
            TSharedObject Obj;

            // Walks the same field selection as CreateComplexFields and frees the objects behind
            // the stored handles before the base class frees its own part.
            for (int _i = 0, _to = this.FieldCount - 1 ; _i <= _to ; _i++) 
            {
                i = _i;
                if (!Fields[i].HasParent() && (!(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as BlobFieldTypes).IsBlobFieldType(Fields[i].DataType) | WithBlob))
                    switch (Fields[i].DataType)
                    {
                        case 15:
                        case 16:
                        case 116:
                            Obj = MemUtils.GetGCHandleTarget(Marshal.ReadIntPtr(RecBuf, Fields[i].Offset)) as TSharedObject;
                            Obj.Free();
                            break;
                    }
            }
            base.FreeComplexFields(RecBuf, WithBlob);
        }
    
        /// <summary>
        /// Dest must already hold objects created by CreateComplexFields, because Assign is called
        /// on the object found in Dest's slot. Only codes 15 and 16 are assigned here, and other
        /// types are left to the base copy.
        /// </summary>
        public override void CopyComplexFields(IntPtr Source, IntPtr Dest, bool WithBlob)
        {
            int i;
            OraDbObject Src;
            OraDbObject Dst;
            IntPtr S;
            IntPtr D;
            
            base.CopyComplexFields(Source, Dest, WithBlob);
            for (int _i = 0, _to = this.FieldCount - 1 ; _i <= _to ; _i++) 
            {
                i = _i;
                if (!Fields[i].HasParent() && (!(Elrevia.Delphi.Units.System.GetMetaFromObject(this) as BlobFieldTypes).IsBlobFieldType(Fields[i].DataType) | WithBlob))
                {
                    S = Marshal.ReadIntPtr(Source, Fields[i].Offset);
                    D = Marshal.ReadIntPtr(Dest, Fields[i].Offset);
                    switch (Fields[i].DataType)
                    {
                        case 15:
                        case 16:
                            Src = MemUtils.GetGCHandleTarget(S) as OraDbObject;
                            Dst = MemUtils.GetGCHandleTarget(D) as OraDbObject;
                            Dst.Assign(Src);
                            break;
                    }
                }
            }
        }
    
        public override void GetBookmark(PRecBookmark Bookmark)
        {
        }
    
        /// <summary>
        /// There is only one record, so any bookmark simply places the cursor on it by clearing
        /// both flags.
        /// </summary>
        public override void SetToBookmark(PRecBookmark Bookmark)
        {
            FEOF = false;
            FBOF = false;
        }
        #endregion
    
        #region Properties
        /// <summary>
        /// Setting Ref goes through SetRef, so the reference count stays balanced.
        /// </summary>
        [Browsable(false)]
        public OraRef Ref
            { get { return FRef; } set { SetRef(value); } }

        [Browsable(false)]
        public bool IncludeObjectField
            { get { return FIncludeObjectField; } set { FIncludeObjectField = value; } }
        #endregion
    }
}
