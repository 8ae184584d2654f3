/*
 * A field descriptor is a set of values reached through properties. The exception is ObjectType,
 * whose setter keeps a reference count on the shared TObjectType. Assign copies one descriptor
 * into another, and Dispose drops the object-type reference once. TFieldDescs owns its
 * descriptors: Clear frees each one before emptying the list, and the Find methods search by Name
 * or ActualName without regard to case. Each class has a factory class reference whose Instance is
 * created in a static constructor, which also runs the MemData unit initialization.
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
    /// Describes one field of a TData record: its type code (the dt constants of MemData), sizes,
    /// its place in the record buffer (Offset) and, for attributes of object fields, its parent.
    /// </summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TFieldDesc : IDisposable
    {
        /// <summary>
        /// Names start as empty strings rather than null.
        /// </summary>
        protected internal string FName = "";
        protected internal string FActualName = "";
        protected internal ushort FDataType;
        protected internal ushort FSubDataType;
        protected internal ushort FLength;
        protected internal ushort FScale;
        protected internal ushort FFieldNo;
        protected internal ushort FActualFieldNo;
        protected internal int FSize;
        protected internal int FOffset;
        protected internal bool FRequired;
        protected internal bool FReadOnly;
        protected internal bool FIsKey;
        protected internal bool FFixed;
        protected internal bool FHidden;
        protected internal bool FHiddenObject;
        protected internal bool FIsAutoIncrement;
        protected internal TFieldDescKind FFieldDescKind;
        protected internal TObjectType FObjectType;
        protected internal TFieldDesc FParentField;
        /// <summary>Set while MakeFieldNamesUnique keeps this name as it is.</summary>
        public bool FReserved;
        protected internal bool Disposed_;

        static TFieldDesc()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
        }

        /// <summary>
        /// A new descriptor is a data field; every other field starts at zero, false or null.
        /// </summary>
        public TFieldDesc()
        {
            FFieldDescKind = TFieldDescKind.fdkData;
        }

        /// <summary>Releases the reference held on the object type.</summary>
        public virtual void Dispose()
        {
            // The flag makes a second Dispose do nothing, so the object type is released only
            // once.
            if (!Disposed_)
            {
                SetObjectType(null);
                Disposed_ = true;
            }
        }

        public void Free()
        {
            TObjectHelper.Free(this);
        }

        public virtual void Assign(TFieldDesc FieldDesc)
        {
            // Offset, HiddenObject, Handle and FReserved are not copied, so the target keeps its
            // own values for them.
            Name = FieldDesc.Name;
            ActualName = FieldDesc.ActualName;
            DataType = FieldDesc.DataType;
            SubDataType = FieldDesc.SubDataType;
            Length = FieldDesc.Length;
            Scale = FieldDesc.Scale;
            Size = FieldDesc.Size;
            FieldNo = FieldDesc.FieldNo;
            ActualFieldNo = FieldDesc.ActualFieldNo;
            Required = FieldDesc.Required;
            ReadOnly = FieldDesc.ReadOnly;
            IsKey = FieldDesc.IsKey;
            Fixed = FieldDesc.Fixed;
            Hidden = FieldDesc.Hidden;
            IsAutoIncrement = FieldDesc.IsAutoIncrement;
            FieldDescKind = FieldDesc.FieldDescKind;
            // ObjectType goes through SetObjectType, which adds a reference for the target.
            // ParentField is shared as the same instance.
            ObjectType = FieldDesc.ObjectType;
            ParentField = FieldDesc.ParentField;
        }

        /// <summary>True for an attribute of an object or array field.</summary>
        public bool HasParent()
        {
            return FParentField != null;
        }

        protected internal virtual void SetObjectType(TObjectType Value)
        {
            // Setting the object type already held changes nothing. Otherwise the old one is
            // released before the new one gets a reference, and a null on either side skips that
            // side. Example: switching from type X to type Y calls X.Release and then Y.AddRef.
            if (!object.ReferenceEquals(FObjectType, Value))
            {
                if (FObjectType != null)
                    FObjectType.Release();
                FObjectType = Value;
                if (FObjectType != null)
                    FObjectType.AddRef();
            }
        }

        [Browsable(false)]
        public string Name { get { return FName; } set { FName = value; } }

        [Browsable(false)]
        public string ActualName { get { return FActualName; } set { FActualName = value; } }

        [Browsable(false)]
        public ushort DataType { get { return FDataType; } set { FDataType = value; } }

        [Browsable(false)]
        public ushort SubDataType { get { return FSubDataType; } set { FSubDataType = value; } }
        /// <summary>Handle the driver gives the field (an OCI define handle for Oracle).</summary>
        public IntPtr Handle { get; set; }

        [Browsable(false)]
        public ushort Length { get { return FLength; } set { FLength = value; } }

        [Browsable(false)]
        public ushort Scale { get { return FScale; } set { FScale = value; } }

        [Browsable(false)]
        public int Size { get { return FSize; } set { FSize = value; } }

        [Browsable(false)]
        public int Offset { get { return FOffset; } set { FOffset = value; } }

        [Browsable(false)]
        public ushort FieldNo { get { return FFieldNo; } set { FFieldNo = value; } }

        [Browsable(false)]
        public ushort ActualFieldNo { get { return FActualFieldNo; } set { FActualFieldNo = value; } }

        [Browsable(false)]
        public bool Required { get { return FRequired; } set { FRequired = value; } }

        [Browsable(false)]
        public bool ReadOnly { get { return FReadOnly; } set { FReadOnly = value; } }

        [Browsable(false)]
        public bool IsKey { get { return FIsKey; } set { FIsKey = value; } }

        [Browsable(false)]
        public bool Fixed { get { return FFixed; } set { FFixed = value; } }

        [Browsable(false)]
        public bool Hidden { get { return FHidden; } set { FHidden = value; } }

        [Browsable(false)]
        public bool HiddenObject { get { return FHiddenObject; } set { FHiddenObject = value; } }

        [Browsable(false)]
        public bool IsAutoIncrement { get { return FIsAutoIncrement; } set { FIsAutoIncrement = value; } }

        [Browsable(false)]
        public TFieldDescKind FieldDescKind { get { return FFieldDescKind; } set { FFieldDescKind = value; } }

        /// <summary>
        /// Writing FObjectType directly bypasses the reference counting that SetObjectType does.
        /// </summary>
        [Browsable(false)]
        public TObjectType ObjectType { get { return FObjectType; } set { SetObjectType(value); } }

        [Browsable(false)]
        public TFieldDesc ParentField { get { return FParentField; } set { FParentField = value; } }

        [CLSCompliant(false), ComVisible(false)]
        public class FieldDescFactory : ClassReference
        {
            public static FieldDescFactory Instance;
            public FieldDescFactory()
            {
                FInstanceTypeHandle = typeof(TFieldDesc).TypeHandle;
            }
            static FieldDescFactory()
            {
                Instance = new FieldDescFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TFieldDesc).TypeHandle);
            }
            public virtual object CreateInstance() { return new TFieldDesc(); }
        }
    }

    /// <summary>The field descriptors of a TData; the list owns them.</summary>
    [TUnitName("Devart.Dac.MemData")]
    public partial class TFieldDescs : TDAList
    {
        public override void Clear()
        {
            // Each descriptor is freed before base.Clear drops the entries, so a descriptor still
            // referenced elsewhere is freed along with the list.
            for (int I = 0; I <= Count - 1; I++)
                if (this[I] != null)
                    this[I].Free();
            base.Clear();
        }

        /// <summary>Finds by Name, case-insensitively; null when there is none.</summary>
        public TFieldDesc FindField(string Name)
        {
            // The first match in index order wins, so with duplicate names the lowest index is
            // returned; null slots are skipped.
            for (int I = 0; I <= Count - 1; I++)
                if (this[I] != null && CRFunctions._SameText(this[I].Name, Name))
                    return this[I];
            return null;
        }

        public TFieldDesc FindFieldByName(string Name)
        {
            return FindField(Name);
        }

        public TFieldDesc FindFieldByActualName(string ActualName)
        {
            // Matches ActualName the same way: case-insensitive, first match wins, and null when
            // there is none.
            for (int I = 0; I <= Count - 1; I++)
                if (this[I] != null && CRFunctions._SameText(this[I].ActualName, ActualName))
                    return this[I];
            return null;
        }

        /// <summary>As FindField, but a missing field raises.</summary>
        public TFieldDesc FieldByName(string Name)
        {
            TFieldDesc Result = FindField(Name);
            // The message is the SFieldNotFound resource string formatted with the requested name.
            if (Result == null)
                throw new Exception(Elrevia.Vcl.Units.SysUtils.Format(Elrevia.Delphi.Units.System.LoadResString(typeof(DAConsts), DAConsts.SFieldNotFound), new object[] { Name }));
            return Result;
        }

        [IndexerName("Items")]
        [Browsable(false)]
        public TFieldDesc this[int Index]
        {
            // The cast with as gives null for an entry that is not a TFieldDesc, which is why the
            // loops above check for null.
            get { return (base[Index] as TFieldDesc); }
        }

        [CLSCompliant(false), ComVisible(false)]
        public class FieldDescsFactory : TDAList.ListFactory
        {
            /// <summary>
            /// This declaration hides TDAList.ListFactory.Instance, so each factory class keeps its
            /// own Instance.
            /// </summary>
            public static new FieldDescsFactory Instance;
            public FieldDescsFactory()
            {
                FInstanceTypeHandle = typeof(TFieldDescs).TypeHandle;
                // FClassParent links this class reference to the base list's factory, so
                // class-level parent queries report TDAList's factory.
                FClassParent = TDAList.ListFactory.Instance;
            }
            static FieldDescsFactory()
            {
                Instance = new FieldDescsFactory();
            }
            public override object CreateInstance() { return new TFieldDescs(); }
        }
    }
}
