/*
 * Describes UniDac providers and their named options, and moves option values between text lines
 * and target objects. TUniProviderDesc holds a provider's name strings and derives unit and
 * component names from the short name. TOptionsList is a sorted string list keyed by option name
 * whose paired objects are TOption instances it owns and frees on Dispose. It splits each source
 * line through UniProvider.ExtractOption into a prefix part, a name and a value, validates and
 * converts the value with the matching TOption, and writes defaults back as Prefix.Name=Value
 * lines. Every type forces the UniProvider unit's type initializer to run before first use.
 */
namespace Devart.UniDac
{
    #region Imports

    using Elrevia.Delphi;
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    #endregion Imports

    #region Types

    [TUnitName("Devart.UniDac.UniProvider")]
    public partial class TUniProviderDesc : System.Object
    {
        #region Private fields

        /// <summary>
        /// These name strings are assigned outside this part of the class; only FProviderShortName
        /// feeds the derived unit and component names below, so changing it changes all three.
        /// </summary>
        internal string FProviderName;  // String
        internal string FProviderShortName;  // String
        internal string FPackageName;  // String
        internal string FAssemblyName;  // String
        internal string FSiblingProduct;  // String

        #endregion Private fields

        #region Private methods

        /// <summary>
        /// Builds the base unit name by appending a fixed suffix to the short name; for a short
        /// name "Ora" the result is "OraUniProvider".
        /// </summary>
        internal string GetUnitName()
        {
		    string Result;

		    Result = FProviderShortName + "UniProvider";
		    return Result;
        }

        internal string GetUnitNameCLR()
        {
		    string Result;

		    // Qualifies the unit name with a namespace prefix that is the same for every provider,
		    // so short name "Ora" gives "Devart.UniDac.Oracle.OraUniProvider".
		    Result = "Devart.UniDac.Oracle." + GetUnitName();
		    return Result;
        }

        internal string GetProviderComponentName()
        {
		    string Result;

		    // Adding the char 'T' to a string yields a string in C#, so short name "Ora" gives
		    // "TOraUniProvider".
		    Result = 'T' + GetUnitName();
		    return Result;
        }
        #endregion Private methods

        #region Properties

        [Browsable(false)]
        public string ProviderName
        {
            get
			{
				string Result;

				Result = FProviderName;
				return Result;
			}
        }
        [Browsable(false)]
        public string ProviderShortName
        {
            get
			{
				string Result;

				Result = FProviderShortName;
				return Result;
			}
        }
        [Browsable(false)]
        public string PackageName
        {
            get
			{
				string Result;

				Result = FPackageName;
				return Result;
			}
        }
        [Browsable(false)]
        public string AssemblyName
        {
            get
			{
				string Result;

				Result = FAssemblyName;
				return Result;
			}
        }
        [Browsable(false)]
        public string SiblingProduct
        {
            get
			{
				string Result;

				Result = FSiblingProduct;
				return Result;
			}
        }
        /// <summary>
        /// The derived name properties recompute their text from FProviderShortName on every read;
        /// nothing is cached.
        /// </summary>
        [Browsable(false)]
        public string ProviderUnitName
        {
            get
			{
				string Result;

				Result = GetUnitName();
				return Result;
			}
        }
        [Browsable(false)]
        public string ProviderUnitNameCLR
        {
            get
			{
				string Result;

				Result = GetUnitNameCLR();
				return Result;
			}
        }
        [Browsable(false)]
        public string ProviderComponentName
        {
            get
			{
				string Result;

				Result = GetProviderComponentName();
				return Result;
			}
        }
        [Browsable(false)]
        public TUniProvider Provider
        {
            get
			{
				TUniProvider Result;

				Result = FProvider;
				return Result;
			}
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Free and ClassType pass this instance to TObjectHelper, which does the work.
        /// </summary>
        public void Free()
        {
            object A = this;

            TObjectHelper.Free(A);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            object A = this;

            return TObjectHelper.ClassType(A);
        }

        /// <summary>
        /// The static class-level helpers take a ProviderDescClass as Self, widen it to
        /// ClassReference and forward to the matching TObjectHelper member, so they can be called
        /// without an instance.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(ProviderDescClass Self)
        {
            ClassReference A = Self;

            return TObjectHelper.ClassName(A);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(ProviderDescClass Self, [In]string Name)
        {
            ClassReference A = Self;

            return TObjectHelper.ClassNameIs(A, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(ProviderDescClass Self)
        {
            ClassReference A = Self;

            return TObjectHelper.ClassParent(A);
        }

        [TMethod(4u)]
        public static Type ClassInfo(ProviderDescClass Self)
        {
            ClassReference A = Self;

            return TObjectHelper.ClassInfo(A);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(ProviderDescClass Self, ClassReference AClass)
        {
            ClassReference A = Self;

            return TObjectHelper.InheritsFrom(A, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(ProviderDescClass Self, [In]string AName)
        {
            ClassReference A = Self;

            return TObjectHelper.MethodAddress(A, AName);
        }

        [TMethod(4u)]
        public static string MethodName(ProviderDescClass Self, MemberInfo ACode)
        {
            ClassReference A = Self;

            return TObjectHelper.MethodName(A, ACode);
        }

        public object FieldAddress([In]string AName)
        {
            object A = this;

            return TObjectHelper.FieldAddress(A, AName);
        }

        public void Dispatch(ref object Message)
        {
            object A = this;

            TObjectHelper.Dispatch(A, ref Message);
        }
        #endregion Methods

        /// <summary>
        /// Forces the type initializer of the UniProvider unit class to run before any member of
        /// this type is used, so whatever that unit sets up is ready first; RunClassConstructor
        /// does nothing if that initializer has already run.
        /// </summary>
        static TUniProviderDesc()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(
                Devart.UniDac.Units.UniProvider).TypeHandle);
        }
    }

    [TUnitName("Devart.UniDac.UniProvider")]
    public partial class TOptionsList : Elrevia.Vcl.TStringList, IDisposable
    {
        #region Private fields

        /// <summary>
        /// ImportOptions and GetValueByName accept a line whose first part is empty or matches this
        /// prefix, and ExportDefOptions writes it before every option name.
        /// </summary>
        internal string FPrefix;  // String
        /// <summary>
        /// Set once Dispose has freed the stored options, so a second Dispose frees nothing.
        /// </summary>
        protected internal bool Disposed_;

        #endregion Private fields

        #region Private methods

        /// <summary>
        /// The as cast returns null, rather than throwing, when the slot holds an object that is
        /// not a TOption.
        /// </summary>
        internal TOption GetOption(int Index)
        {
		    TOption Result;

		    Result = base.get_Objects(Index) as TOption;
		    return Result;
        }

        internal void SetOption(int Index, [In]TOption Value)
        {
            base.set_Objects(Index, Value);
        }
        #endregion Private methods

        #region Properties

        [Browsable(false)]
        public string Prefix
        {
            get
			{
				string Result;

				Result = FPrefix;
				return Result;
			}
        }

        /// <summary>
        /// The setter replaces only the paired object through set_Objects; the option name string
        /// at that position is not touched here.
        /// </summary>
        [Browsable(false)]
        [IndexerName("Items")]
        public TOption this[int Index]
        {
            get
			{
				TOption Result;

				Result = GetOption(Index);
				return Result;
			}
            [param: In]
            set
			{
				  SetOption(Index, value);
			}
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Sorted is switched on before any option is added, so OptionByName's IndexOf runs against
        /// a sorted name list from the start.
        /// </summary>
        public TOptionsList([In]string Prefix)
        {
            TOptionsList Self = this;

            Self.Sorted = true;
            Self.FPrefix = Prefix;
        }

        /// <summary>
        /// Frees every stored object, so the list owns the TOption instances handed to Add; the
        /// entries themselves stay in the list afterwards.
        /// </summary>
        public virtual void Dispose()
        {
            if (Disposed_ == false)
            {
                int I;

                TOptionsList Self = this;

                int Last = Self.Count - 1;
                for (I = 0; I <= Last; I++)
                {
                    object A = Self.get_Objects(I);

                    TObjectHelper.Free(A);
                }
                Disposed_ = true;
            }
        }

        /// <summary>
        /// Stores the option under its OptionName; a null Value throws when OptionName is read.
        /// </summary>
        public void Add(TOption Value)
        {
            TOptionsList Self = this;

            Self.AddObject(Value.OptionName, Value);
        }

        /// <summary>
        /// IndexOf returning -1 means the name is absent and yields null, so callers such as
        /// GetValueByName must check for null.
        /// </summary>
        public TOption OptionByName([In]string Name)
        {
            int I;
            TOption Result;

            TOptionsList Self = this;

            I = Self.IndexOf(Name);
            if (I != -1)
            {
              Result = Self.get_Objects(I) as TOption;
            }
            else
            {
              Result = null;
            }
            return Result;
        }

        /// <summary>
        /// For each option that applies to the exact class of DestObject, searches Source for a
        /// line naming it; a found value is validated and converted with GetAsNative, a missing one
        /// falls back to the default. The result goes to the option's OnAssignValue handler when
        /// set, otherwise to SetPropFunc with the option's InternalIndex. Validate can throw,
        /// stopping the import partway with earlier options already assigned.
        /// </summary>
        public void ImportOptions(Elrevia.Vcl.TStrings Source, object DestObject, TSetPropFunc SetPropFunc, bool SetAll)
        {
            int J;
            int N;
            int I;
            bool Add;
            TOption Option;
            string AName = default;  // String
            string Value = default;  // String
            string Option_ = default;  // String
            TOptionsList Self = this;
            // Options are visited in list order; for each, the inner loop looks for DestObject's
            // class among the classes the option applies to.
            int LastOption = Self.Count - 1;
            for (I = 0; I <= LastOption; I++)
            {
                ClassReference[] Classes = Self[I].InternalClasses;
                // A null InternalClasses array gives LastClass = -1, so that option is skipped.
                int LastClass = (Classes != null ? Classes.Length : 0) - 1;
                for (J = 0; J <= LastClass; J++)
                {
                    // Compares class references for equality, so an object of a subclass of a
                    // listed class does not match.
                    if (object.Equals(TObjectHelper.ClassType(DestObject), Self[I].InternalClasses[J]))
                    {
                        Option = Self[I];

                        // Add stays true unless some line names this option; true selects the
                        // default value below.
                        Add = true;
                        int LastLine = Source.Count - 1;
                        for (N = 0; N <= LastLine; N++)
                        {
                            // ExtractOption fills three outputs: the first is checked against the
                            // prefix, the second against the option name, and the third is the raw
                            // value text.
                            Devart.UniDac.Units.UniProvider.ExtractOption(Source.get_Strings(N), 
                                ref AName, ref Value, ref Option_);

                            // A line with an empty prefix part applies to every options list; with
                            // Prefix "P", a line whose prefix part is "Q" is skipped even when its
                            // name matches.
                            if (string.IsNullOrEmpty(AName) || Devart.Dac.Units.CRFunctions._SameText(Self.Prefix, AName))
                            {
                                if (Devart.Dac.Units.CRFunctions._SameText(Option.OptionName, 
                                    Value))
                                {
                                    // The first matching line wins; later lines for the same
                                    // option are not read.
                                    Add = false;
                                    break;
                                }
                            }
                        }
                        object NewValue;
                        if (Add == false)
                        {
                            Option.Validate(Option_);

                            NewValue = Option.GetAsNative(Option_);
                        }
                        else
                        {
                            NewValue = Option.GetDefaultValue();
                        }
                        // Either branch ends the class loop, so each option is assigned at most
                        // once per call even if several of its classes could match.
                        if (Option.get_OnAssignValue() != null)
                        {
                            Option.get_OnAssignValue()(DestObject, NewValue);
                            break;
                        }
                        else
                        {
                            SetPropFunc(Option.InternalIndex, NewValue);
                        }
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Appends one line per option to Dest, which is not cleared first: with Prefix "P" and an
        /// option "Timeout" whose default renders through GetAsString as "30", the line is
        /// "P.Timeout=30".
        /// </summary>
        public void ExportDefOptions(Elrevia.Vcl.TStrings Dest)
        {
            int I;

            TOptionsList Self = this;

            int Last = Self.Count - 1;
            for (I = 0; I <= Last; I++)
            {
                Dest.Add(Self.FPrefix + "." + Self[I].OptionName + "=" +
                    Self[I].GetAsString(Self[I].GetDefaultValue()));
            }
        }

        /// <summary>
        /// Returns the converted value of one named option from Source, Unassigned when no option
        /// has that name, or the option's default when no line sets it.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        public object GetValueByName(Elrevia.Vcl.TStrings Source, [In]string Name)
        {
            string AValue = default;  // String
            string AName = default;  // String
            string OptionValue = default;  // String

            TOption Option;
            int N;
            object Result;

            TOptionsList Self = this;

            // Starts as Unassigned, which is what the caller gets when OptionByName finds nothing.
            Result = Elrevia.Vcl.Units.Variants.Unassigned();
            Option = Self.OptionByName(Name);
            if (Option != null)
            {
                int Last = Source.Count - 1;
                for (N = 0; N <= Last; N++)
                {
                    // Outputs arrive in the same order as in ImportOptions; AValue receives the
                    // prefix part and is compared with Prefix, AName receives the option name.
                    Devart.UniDac.Units.UniProvider.ExtractOption(Source.get_Strings(N), ref AValue, 
                        ref AName, ref OptionValue);

                    if (string.IsNullOrEmpty(AValue) 
                        || Devart.Dac.Units.CRFunctions._SameText(Self.Prefix, AValue))
                    {
                        if (Devart.Dac.Units.CRFunctions._SameText(AName, Name))
                        {
                            // Validate throws on a rejected value instead of falling back to the
                            // default.
                            Option.Validate(OptionValue);
                            Result = Option.GetAsNative(OptionValue);
                            return Result;
                        }
                    }
                }
                // Reached only when no line matched both prefix and name.
                Result = Option.GetDefaultValue();
            }
            return Result;
        }
        #endregion Methods

        static TOptionsList()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(
                Devart.UniDac.Units.UniProvider).TypeHandle);
        }
    }

    [TUnitName("Devart.UniDac.UniProvider")]
    public partial class TOption : System.Object
    {
        #region Private fields

        /// <summary>
        /// FInternalIndex is the number passed to SetPropFunc in ImportOptions; FDefaultValue is
        /// returned as is by GetDefaultValue and used when no line sets the option.
        /// </summary>
        internal string FOptionName;  // String
        internal int FInternalIndex;  // Integer
        internal object FDefaultValue;  // Variant
        /// <summary>
        /// Each handler slot holds a single delegate; the events below replace rather than combine
        /// handlers.
        /// </summary>
        internal TOnGetValuesList FOnGetValuesList;  // TOnGetValuesList
        internal TOnAssignValue FOnAssignValue;  // TOnAssignValue

        #endregion Private fields

        #region Private methods

        /// <summary>
        /// Always throws System.Exception; value "x" for option "Mode" gives the message "Invalid
        /// value: x for option Mode".
        /// </summary>
        protected internal void ValidationError([In]string Value)
        {
            throw new Exception("Invalid value: " + Value + " for option " + OptionName);
        }

        /// <summary>
        /// Empty in TOption, so GetValuesList adds nothing without a handler unless a subclass
        /// overrides this.
        /// </summary>
        protected internal virtual void InternalGetValuesList(Elrevia.Vcl.TStrings List)
        { //empty
        }
        #endregion Private methods

        #region Events

        /// <summary>
        /// Adding replaces any current handler instead of chaining delegates.
        /// </summary>
        [Browsable(false)]
        public event TOnGetValuesList OnGetValuesList
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                set_OnGetValuesList(value);
            }
            // Removing clears the slot only when the given delegate is the one stored, compared by
            // reference; any other delegate leaves the current handler in place.
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                if ((object)get_OnGetValuesList() == (object)value)
                {
                    set_OnGetValuesList(null);
                }
            }
        }

        [Browsable(false)]
        public event TOnAssignValue OnAssignValue
        {
            [MethodImpl(MethodImplOptions.Synchronized)] add
            {
                set_OnAssignValue(value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)] remove
            {
                if ((object)get_OnAssignValue() == (object)value)
                {
                    set_OnAssignValue(null);
                }
            }
        }
        #endregion Events

        #region Properties

        [Browsable(false)]
        public string OptionName
        {
            get
			{
				string Result;

				Result = FOptionName;
				return Result;
			}
        }
        [Browsable(false)]
        public int InternalIndex
        {
            get
			{
				int Result;

				Result = FInternalIndex;
				return Result;
			}
        }

        [Browsable(false)]
        public ClassReference[] InternalClasses
        {
            get
			{
				ClassReference[] Result;

				Result = FInternalClasses;
				return Result;
			}
        }

	    /// <summary>
	    /// Synchronized on an instance method locks on the instance, so handler reads and writes
	    /// are serialized with the event accessors.
	    /// </summary>
	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public TOnGetValuesList get_OnGetValuesList()
	    {
		    TOnGetValuesList Result;

		    Result = FOnGetValuesList;
		    return Result;
	    }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public void set_OnGetValuesList(TOnGetValuesList Value)
	    {
		    FOnGetValuesList = Value;
	    }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public TOnAssignValue get_OnAssignValue()
	    {
		    TOnAssignValue Result;

		    Result = FOnAssignValue;
		    return Result;
	    }

	    [MethodImpl(MethodImplOptions.Synchronized)]
	    public void set_OnAssignValue(TOnAssignValue Value)
	    {
		    FOnAssignValue = Value;
	    }

        #endregion Properties

        #region Methods

        public TOption()
        {
        }

        /// <summary>
        /// Builds a new array the length of InternalClasses and fills it from the argument, so
        /// later changes to the caller's array do not reach the option; a null argument gives an
        /// empty array.
        /// </summary>
        public TOption(
	        [In]string OptionName,
	        int InternalIndex,
	        ClassReference[] InternalClasses,
	        [Elrevia.Vcl.Variant]object DefaultValue)
        {
            int I;
            TOption Self = this;

            Self.FOptionName = OptionName;
            Self.FInternalIndex = InternalIndex;
            Self.FDefaultValue = DefaultValue;

            int ClassCount = InternalClasses != null ? InternalClasses.Length : 0;
            ClassReference[] NewClasses = new ClassReference[ClassCount];
            // Any existing entries are carried over first, but the loop below overwrites every
            // slot, so the final contents equal the argument.
            if ((ClassCount > 0) && (Self.FInternalClasses != null))
            {
                int CopyCount = Math.Min(Self.FInternalClasses.Length, ClassCount);
                if (CopyCount > 0)
                {
                    Array.Copy(Self.FInternalClasses, NewClasses, CopyCount);
                }
            }
            Self.FInternalClasses = NewClasses;
            for (I = 0; I < ClassCount; I++)
            {
                Self.FInternalClasses[I] = InternalClasses[I];
            }
        }

        [return: Elrevia.Vcl.Variant]
        public object GetDefaultValue()
        {
            object Result;

            TOption Self = this;

            Result = Self.FDefaultValue;
            return Result;
        }

        /// <summary>
        /// Converts through VariantHelper's implicit conversion; being virtual, a subclass can
        /// supply its own text form.
        /// </summary>
        public virtual string GetAsString([In]
            [Elrevia.Vcl.Variant]object Value)
        {
            string Result;

            Result = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
            return Result;
        }

        /// <summary>
        /// ImportOptions and GetValueByName call this only after Validate has accepted the text.
        /// </summary>
        [return: Elrevia.Vcl.Variant]
        public virtual object GetAsNative([In]string Value)
        {
            object Result;

            Result = Elrevia.Vcl.VariantHelper.op_Implicit(Value);
            return Result;
        }

        /// <summary>
        /// Accepts every value in TOption; Validate uses it only when no OnGetValuesList handler is
        /// set.
        /// </summary>
        public virtual bool CheckValue([In]string Value)
        {
            bool Result;

            Result = true;
            return Result;
        }

        /// <summary>
        /// With a values-list handler set, the value must equal one of the strings it supplies
        /// according to _SameText, and CheckValue is not consulted; otherwise CheckValue decides. A
        /// rejected value throws through ValidationError.
        /// </summary>
        public virtual void Validate([In]string Value)
        {
            int I;

            TOption Self = this;
            if (Self.FOnGetValuesList != null)
            {
                // Freed in finally, so the list is released both on the early return for a match
                // and when ValidationError throws.
                Elrevia.Vcl.TStringList TempList = new Elrevia.Vcl.TStringList();

                try
                {
                    Self.FOnGetValuesList(TempList);
                    int Last = TempList.Count - 1;
                    for (I = 0; I <= Last; I++)
                    {
                        if (Devart.Dac.Units.CRFunctions._SameText(TempList.get_Strings(I), 
                            Value))
                        {
                            return;
                        }
                    }
                    // Reached only when no supplied string matched the value.
                    Self.ValidationError(Value);
                }
                finally
                {
                    TempList.Free();
                }
            }
            else
            {
                if (Self.CheckValue(Value) == false)
                {
                Self.ValidationError(Value);
                }
            }
        }

        /// <summary>
        /// A set handler takes priority over InternalGetValuesList, the same choice Validate makes.
        /// </summary>
        public virtual void GetValuesList(Elrevia.Vcl.TStrings List)
        {
            TOption Self = this;
            if (Self.FOnGetValuesList != null)
            {
                Self.FOnGetValuesList(List);
            }
            else
            {
                InternalGetValuesList(List);
            }
        }

        /// <summary>
        /// Free and ClassType pass this instance to TObjectHelper.
        /// </summary>
        public void Free()
        {
            object A = this;

            TObjectHelper.Free(A);
        }

        [return: TAliasType(typeof(ClassReference))]
        public ClassReference ClassType()
        {
            object A = this;

            return TObjectHelper.ClassType(A);
        }

        /// <summary>
        /// The class-level helpers take an OptionClass as Self and forward to TObjectHelper, as in
        /// TUniProviderDesc.
        /// </summary>
        [TMethod(4u)]
        public static string ClassName(OptionClass Self)
        {
            ClassReference A = Self;

            return TObjectHelper.ClassName(A);
        }

        [TMethod(4u)]
        public static bool ClassNameIs(OptionClass Self, [In]string Name)
        {
            ClassReference A = Self;

            return TObjectHelper.ClassNameIs(A, Name);
        }

        [TMethod(4u)]
        [return: TAliasType(typeof(ClassReference))]
        public static ClassReference ClassParent(OptionClass Self)
        {
            ClassReference A = Self;

            return TObjectHelper.ClassParent(A);
        }

        [TMethod(4u)]
        public static Type ClassInfo(OptionClass Self)
        {
            ClassReference A = Self;

            return TObjectHelper.ClassInfo(A);
        }

        [TMethod(4u)]
        public static bool InheritsFrom(OptionClass Self, ClassReference AClass)
        {
            ClassReference A = Self;

            return TObjectHelper.InheritsFrom(A, AClass);
        }

        [TMethod(4u)]
        public static MemberInfo MethodAddress(OptionClass Self, [In]string AName)
        {
            ClassReference A = Self;

            return TObjectHelper.MethodAddress(A, AName);
        }

        [TMethod(4u)]
        public static string MethodName(OptionClass Self, MemberInfo ACode)
        {
            ClassReference A = Self;

            return TObjectHelper.MethodName(A, ACode);
        }

        public object FieldAddress([In]string AName)
        {
            object A = this;

            return TObjectHelper.FieldAddress(A, AName);
        }

        public void Dispatch(ref object Message)
        {
            object A = this;

            TObjectHelper.Dispatch(A, ref Message);
        }
        #endregion Methods

        /// <summary>
        /// Like the other types here, runs the UniProvider unit's type initializer before TOption
        /// is first used.
        /// </summary>
        static TOption()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(
                Devart.UniDac.Units.UniProvider).TypeHandle);
        }
    }
    #endregion Types
}
