/*
 * Describes the structure of object, array and table values for the data layer, and holds the
 * values themselves. TObjectType owns a list of TAttribute entries and frees them when it is
 * disposed; each entry records a name, type code, length, scale, size and two offsets. TDBObject
 * keeps one reference-counted TObjectType, which it releases when disposed or when another type is
 * set. Its attribute accessors are virtual, and in this base class they report every attribute as
 * null. TCompressedBlob adds only a constructor over TBlob, and each class carries a
 * class-reference factory so instances can be created through Instance.CreateInstance.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Devart.Dac.Units;

namespace Devart.Dac
{
    /// <summary>
    /// One attribute of an object type (or the item of an array type): its type code, sizes and
    /// its place in the object's buffer.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TAttribute : IDisposable
    {
        /// <summary>
        /// Empty by default, so FindAttribute compares against "" for an attribute that was never
        /// named, never against null.
        /// </summary>
        protected internal string FName = "";
        protected internal ushort FAttributeNo;
        protected internal ushort FDataType;
        protected internal ushort FSubDataType;
        protected internal ushort FLength;
        protected internal ushort FScale;
        protected internal int FSize;
        /// <summary>
        /// FOffset and FIndicatorOffset locate the value and its null indicator; this class only
        /// stores them and computes neither.
        /// </summary>
        protected internal int FOffset;
        protected internal int FIndicatorOffset;
        protected internal bool FFixed;
        /// <summary>
        /// FObjectType and FOwner are plain references. TAttribute never calls AddRef or Release on
        /// them, and Dispose leaves both untouched.
        /// </summary>
        protected internal TObjectType FObjectType;
        protected internal TObjectType FOwner;
        /// <summary>
        /// Dispose only sets this flag; an attribute owns no resources to release.
        /// </summary>
        protected internal bool Disposed_;

        public virtual void Dispose()
        {
            Disposed_ = true;
        }

        /// <summary>
        /// Release goes through TObjectHelper.Free; TObjectType.ClearAttributes uses this for each
        /// attribute it owns.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        [Browsable(false)]
        public string Name { get { return FName; } set { FName = value; } }

        [Browsable(false)]
        public ushort AttributeNo { get { return FAttributeNo; } set { FAttributeNo = value; } }

        [Browsable(false)]
        public ushort DataType { get { return FDataType; } set { FDataType = value; } }

        [Browsable(false)]
        public ushort SubDataType { get { return FSubDataType; } set { FSubDataType = value; } }

        [Browsable(false)]
        public ushort Length { get { return FLength; } set { FLength = value; } }

        [Browsable(false)]
        public ushort Scale { get { return FScale; } set { FScale = value; } }

        [Browsable(false)]
        public int Size { get { return FSize; } set { FSize = value; } }

        [Browsable(false)]
        public int Offset { get { return FOffset; } set { FOffset = value; } }

        [Browsable(false)]
        public int IndicatorOffset { get { return FIndicatorOffset; } set { FIndicatorOffset = value; } }

        [Browsable(false)]
        public bool Fixed { get { return FFixed; } set { FFixed = value; } }

        [Browsable(false)]
        public TObjectType ObjectType { get { return FObjectType; } set { FObjectType = value; } }

        [Browsable(false)]
        public TObjectType Owner { get { return FOwner; } set { FOwner = value; } }

        [CLSCompliant(false), ComVisible(false)]
        public class AttributeFactory : ClassReference
        {
            public static AttributeFactory Instance;
            /// <summary>
            /// AttributeTypeInfo is another name for Instance and returns the same factory.
            /// </summary>
            public static AttributeFactory AttributeTypeInfo => Instance;
            public AttributeFactory()
            {
                FInstanceTypeHandle = typeof(TAttribute).TypeHandle;
            }
            static AttributeFactory()
            {
                Instance = new AttributeFactory();
            }
            public virtual object CreateInstance() { return new TAttribute(); }
        }
    }

    /// <summary>
    /// An object, array or table type: its name, type code (dtObject, dtArray, dtTable …), size
    /// (the item count of an array) and the list of attributes it owns.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TObjectType : TSharedObject
    {
        protected internal string FName = "";
        protected internal ushort FDataType;
        protected internal int FSize;
        protected internal TDAList FAttributes;

        /// <summary>
        /// The attribute list is created with the type and owned by it; Dispose frees both the
        /// entries and the list.
        /// </summary>
        public TObjectType() : base()
        {
            FAttributes = new TDAList();
        }

        /// <summary>
        /// Guarded by Disposed_, so a second call does nothing. The attributes are freed first,
        /// then the list that held them, then the shared base.
        /// </summary>
        public override void Dispose()
        {
            if (!Disposed_)
            {
                ClearAttributes();
                FAttributes.Free();
                base.Dispose();
            }
        }

        /// <summary>
        /// Each attribute is freed before the list is emptied, so the list never holds freed
        /// entries. A caller that kept a TAttribute taken from the list must drop it after this
        /// call.
        /// </summary>
        protected internal void ClearAttributes()
        {
            for (int I = 0; I <= FAttributes.Count - 1; I++)
                ((TAttribute)FAttributes[I]).Free();
            FAttributes.Clear();
        }

        /// <summary>Finds by Name, case-insensitively; null when there is none.</summary>
        public TAttribute FindAttribute(string Name)
        {
            // A linear search in list order; if two attributes differ only in case, the first one
            // found is returned.
            for (int I = 0; I <= FAttributes.Count - 1; I++)
            {
                TAttribute Attr = (TAttribute)FAttributes[I];
                if (CRFunctions._SameText(Attr.Name, Name))
                    return Attr;
            }
            return null;
        }

        /// <summary>As FindAttribute, but a missing attribute raises.</summary>
        public TAttribute AttributeByName(string Name)
        {
            TAttribute Result = FindAttribute(Name);
            // The message is the SAttributeNotFount resource formatted with the name that was
            // asked for.
            if (Result == null)
                throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), DAConsts.SAttributeNotFount), new object[] { Name }));
            return Result;
        }

        [Browsable(false)]
        public string Name { get { return FName; } }

        [Browsable(false)]
        public ushort DataType { get { return FDataType; } }

        [Browsable(false)]
        public int Size { get { return FSize; } }

        /// <summary>
        /// The indexer accepts indexes from 0 to AttributeCount - 1.
        /// </summary>
        [Browsable(false)]
        public int AttributeCount { get { return FAttributes.Count; } }

        [IndexerName("Attributes")]
        [Browsable(false)]
        public TAttribute this[int Index]
        {
            get { return (TAttribute)FAttributes[Index]; }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class ObjectTypeFactory : TSharedObject.SharedObjectFactory
        {
            public static new ObjectTypeFactory Instance;
            public static ObjectTypeFactory ObjectTypeTypeInfo => Instance;
            public ObjectTypeFactory()
            {
                FInstanceTypeHandle = typeof(TObjectType).TypeHandle;
                // FClassParent points at the TSharedObject factory, so the chain of factories
                // follows the class hierarchy.
                FClassParent = TSharedObject.SharedObjectFactory.Instance;
            }
            static ObjectTypeFactory()
            {
                Instance = new ObjectTypeFactory();
            }
            public override object CreateInstance() { return new TObjectType(); }
        }
    }

    /// <summary>
    /// An instance of an object type held in a field. Descendants read and write its attributes
    /// by name; the base keeps a reference to the type.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TDBObject : TSharedObject
    {
        /// <summary>
        /// Held with a reference count: SetObjectType calls AddRef on a new type and Release on the
        /// old one.
        /// </summary>
        protected internal TObjectType FObjectType;

        public override void Dispose()
        {
            if (!Disposed_)
            {
                // Setting null releases this object's reference to its type before the shared base
                // is disposed.
                SetObjectType(null);
                base.Dispose();
            }
        }

        protected internal void SetObjectType(TObjectType Value)
        {
            // Assigning the same reference again does nothing, so the count is not raised twice.
            // Otherwise the old type is released before the new one is stored and gets AddRef.
            if (!object.ReferenceEquals(FObjectType, Value))
            {
                if (FObjectType != null)
                    FObjectType.Release();
                FObjectType = Value;
                if (FObjectType != null)
                    FObjectType.AddRef();
            }
        }

        /// <summary>
        /// Points AttrBuf at the value of the attribute Name. The base object holds no values, so
        /// the attribute reads as null.
        /// </summary>
        protected internal virtual void GetAttributeValue([In] string Name, ref IntPtr AttrBuf, ref bool IsBlank, ref bool NativeBuffer)
        {
            // The base object holds no values, so callers must check IsBlank before reading
            // AttrBuf, which is IntPtr.Zero here; descendants override this.
            AttrBuf = IntPtr.Zero;
            IsBlank = true;
            NativeBuffer = true;
        }

        /// <summary>
        /// In the base object a write is ignored, and Source is never read.
        /// </summary>
        protected internal virtual void SetAttributeValue([In] string Name, IntPtr Source)
        {
        }

        /// <summary>
        /// Agrees with GetAttributeValue: every attribute of the base object reads as null.
        /// </summary>
        protected internal virtual bool GetAttrIsNull([In] string Name)
        {
            return true;
        }

        [Browsable(false)]
        public TObjectType ObjectType { get { return FObjectType; } }

        [CLSCompliant(false), ComVisible(false)]
        public class DBObjectFactory : TSharedObject.SharedObjectFactory
        {
            public static new DBObjectFactory Instance;
            public static DBObjectFactory DBObjectTypeInfo => Instance;
            public DBObjectFactory()
            {
                FInstanceTypeHandle = typeof(TDBObject).TypeHandle;
                FClassParent = TSharedObject.SharedObjectFactory.Instance;
            }
            static DBObjectFactory()
            {
                Instance = new DBObjectFactory();
            }
            public override object CreateInstance() { return new TDBObject(); }
        }
    }

    /// <summary>A blob field value; the class the data layer creates for blob and memo fields.</summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TCompressedBlob : TBlob
    {
        /// <summary>
        /// IsUnicode defaults to false and is passed unchanged to TBlob.
        /// </summary>
        public TCompressedBlob([DefaultParameterValue(false)] bool IsUnicode) : base(IsUnicode)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public class CompressedBlobFactory : TBlob.BlobFactory
        {
            public static new CompressedBlobFactory Instance;
            public CompressedBlobFactory()
            {
                FInstanceTypeHandle = typeof(TCompressedBlob).TypeHandle;
                // FClassParent links this factory to TBlob's factory, so TCompressedBlob is seen
                // as a kind of TBlob.
                FClassParent = TBlob.BlobFactory.Instance;
            }
            static CompressedBlobFactory()
            {
                Instance = new CompressedBlobFactory();
                // The factory's static constructor also runs TCompressedBlob's own, so the class
                // is initialised before the first CreateInstance.
                RuntimeHelpers.RunClassConstructor(typeof(TCompressedBlob).TypeHandle);
            }
            /// <summary>
            /// Overrides the TBlob factory's CreateInstance, so a blob created through this factory
            /// is a TCompressedBlob.
            /// </summary>
            public override object CreateInstance([DefaultParameterValue(false)] bool IsUnicode) { return new TCompressedBlob(IsUnicode); }
        }
    }
}
