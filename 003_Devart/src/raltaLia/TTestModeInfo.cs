/*
 * Holds a small set of persistable settings: an on/off flag, a kind, two integer percentages and a
 * padding character. They are exposed as browsable properties with design-time defaults.
 * Persistence and object-model behaviour (assigning, filing, owner and name path, freeing, class
 * queries, message dispatch) is forwarded to TPersistentHelper and TObjectHelper, with this object
 * or the factory as the subject. The nested TestModeInfoFactory stands in for the class: it
 * creates instances carrying the constructor defaults and is the Self argument of the static class
 * methods. Static constructors chain, so touching either type first runs the raltaLia unit's class
 * constructor.
 */
#pragma warning disable 626

namespace raltaLia
{
    using System;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Elrevia.Vcl;

    [TUnitName("raltaLia")]
    public partial class TTestModeInfo : MarshalByRefObject, IPersistentObject
    {
        /// <summary>
        /// These are the backing fields for the properties below. Being protected internal, they
        /// can be written directly by descendants and by code in the same assembly, skipping the
        /// property setters.
        /// </summary>
        protected internal bool FActive;
        protected internal char FPaddingChar;
        protected internal int FExpandCharsPercent;
        protected internal int FExpandWidthPercent;
        protected internal TTestModeKind FKind;

        /// <summary>
        /// Defaults are inactive, '*' padding, both percentages at 100, and kind tmkExpandWidth.
        /// They should stay equal to the DefaultValue attributes, which the designer compares
        /// against to decide whether a property is stored.
        /// </summary>
        public TTestModeInfo()
        {
            TPersistentHelper.Create(this);
            FActive = false;
            FPaddingChar = '*';
            FExpandCharsPercent = 100;
            FExpandWidthPercent = 100;
            FKind = TTestModeKind.tmkExpandWidth;
        }

        [DefaultValue((short) 0)]
        [Browsable(true)]
        public bool Active
        {
            // Like every accessor in this class, the getter only returns the field and the setter
            // only stores the value, with no check and no change notification.
            get
            {
                var tempResult = FActive;
                return tempResult;
            }

            set => FActive = value;
        }

        [Browsable(true)]
        [DefaultValue((short) 0)]
        public TTestModeKind Kind
        {
            get
            {
                var tempResult = FKind;
                return tempResult;
            }

            set => FKind = value;
        }

        /// <summary>
        /// There is no range check: any int, including zero or a negative value, is stored as
        /// given.
        /// </summary>
        [DefaultValue(100)]
        [Browsable(true)]
        public int ExpandWidthPercent
        {
            get
            {
                var tempResult = FExpandWidthPercent;
                return tempResult;
            }

            set => FExpandWidthPercent = value;
        }

        [DefaultValue(100)]
        [Browsable(true)]
        public int ExpandCharsPercent
        {
            get
            {
                var tempResult = FExpandCharsPercent;
                return tempResult;
            }

            set => FExpandCharsPercent = value;
        }

        /// <summary>
        /// Any char is accepted as padding.
        /// </summary>
        [Browsable(true)]
        [DefaultValue('*')]
        public char PaddingChar
        {
            get
            {
                var tempResult = FPaddingChar;
                return tempResult;
            }

            set => FPaddingChar = value;
        }

        /// <summary>
        /// The explicit IPersistentObject members forward to these virtual methods, so descendants
        /// can override the behaviour.
        /// </summary>
        protected internal virtual void AssignTo(MarshalByRefObject Dest)
        {
            // The helper gets this object as the source and Dest as the object written to.
            TPersistentHelper.AssignTo(this, Dest);
        }

        void IPersistentObject.AssignTo(MarshalByRefObject Dest)
        {
            AssignTo(Dest);
        }

        protected internal virtual void DefineProperties(TFiler Filer)
        {
            TPersistentHelper.DefineProperties(this, Filer);
        }

        void IPersistentObject.DefineProperties(TFiler Filer)
        {
            DefineProperties(Filer);
        }

        protected internal virtual MarshalByRefObject GetOwner()
        {
            return TPersistentHelper.GetOwner(this);
        }

        MarshalByRefObject IPersistentObject.GetOwner()
        {
            return GetOwner();
        }

        /// <summary>
        /// Unlike the three forwarded members above, Assign, GetNamePath and GetRootDesigner are
        /// public and virtual themselves. Each passes this object as the subject to
        /// TPersistentHelper.
        /// </summary>
        public virtual void Assign(MarshalByRefObject Source)
        {
            TPersistentHelper.Assign(this, Source);
        }

        public virtual string GetNamePath()
        {
            return TPersistentHelper.GetNamePath(this);
        }

        public virtual IDesignerNotify GetRootDesigner()
        {
            return TPersistentHelper.GetRootDesigner(this);
        }

        /// <summary>
        /// Freeing is done by TObjectHelper, given this object.
        /// </summary>
        public void Free()
        {
            TObjectHelper.Free(this);
        }

        /// <summary>
        /// TObjectHelper answers this from the instance, not from the factory.
        /// </summary>
        [return: TAliasType(typeof (ClassReference))]
        public ClassReference ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        /// <summary>
        /// These class-level methods take the factory as Self in place of an instance, so they work
        /// without a TTestModeInfo object.
        /// </summary>
        [TMethod(TMethodKind.Static)]
        public static string ClassName(TestModeInfoFactory Self)
        {
            return TObjectHelper.ClassName(Self);
        }

        [TMethod(TMethodKind.Static)]
        public static bool ClassNameIs(TestModeInfoFactory Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(Self, Name);
        }

        [TMethod(TMethodKind.Static)]
        [return: TAliasType(typeof (ClassReference))]
        public static ClassReference ClassParent(TestModeInfoFactory Self)
        {
            return TObjectHelper.ClassParent(Self);
        }

        [TMethod(TMethodKind.Static)]
        public static Type ClassInfo(TestModeInfoFactory Self)
        {
            return TObjectHelper.ClassInfo(Self);
        }

        [TMethod(TMethodKind.Static)]
        public static bool InheritsFrom(TestModeInfoFactory Self, ClassReference AClass)
        {
            return TObjectHelper.InheritsFrom(Self, AClass);
        }

        [TMethod(TMethodKind.Static)]
        public static MemberInfo MethodAddress(TestModeInfoFactory Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(Self, AName);
        }

        [TMethod(TMethodKind.Static)]
        public static string MethodName(TestModeInfoFactory Self, MemberInfo ACode)
        {
            return TObjectHelper.MethodName(Self, ACode);
        }

        /// <summary>
        /// FieldAddress and Dispatch work per instance and pass this, not the factory. Message is
        /// passed by reference, so the caller sees any change the helper makes to it.
        /// </summary>
        public object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }

        /// <summary>
        /// Forces the unit's class constructor to run before this class is used.
        /// </summary>
        static TTestModeInfo()
        {
            // The runtime runs a class constructor at most once, so this call does nothing once
            // the unit has already been set up.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof (raltaLia.Units.raltaLia).TypeHandle);
        }

        [CLSCompliant(false)]
        [ComVisible(false)]
        public partial class TestModeInfoFactory : ClassReference
        {
            /// <summary>
            /// This single shared factory is filled in by the static constructor below. It is the
            /// value to pass as Self to the class methods above.
            /// </summary>
            public static TestModeInfoFactory Instance;
            public TestModeInfoFactory()
            {
                // Binds this class reference to TTestModeInfo, the type it stands for.
                FInstanceTypeHandle = typeof(TTestModeInfo).TypeHandle;
            }

            static TestModeInfoFactory()
            {
                Instance = new TTestModeInfo.TestModeInfoFactory();
                // The factory's class constructor runs TTestModeInfo's class constructor only
                // after it has created its own instance.
                System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(
                    typeof(TTestModeInfo).TypeHandle);
            }

            /// <summary>
            /// Each call builds a new object holding the constructor's defaults. It is returned
            /// typed as object, so callers must cast it.
            /// </summary>
            public virtual object CreateInstance()
            {
                var Result = new TTestModeInfo();
                return Result;
            }
        }
    }
}

#pragma warning restore 626
