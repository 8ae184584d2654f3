/*
 * Class-reference singletons for the UniDac provider registry, provider descriptions, option lists
 * and single options. Each static constructor assigns Instance and then runs the described class's
 * static constructor. References for TThreadList and TStringList descendants chain to those bases
 * through FClassParent. CreateInstance overloads pass their arguments straight to the matching
 * constructors.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.UniDac {
    [Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.UniProvider")]
    public partial class TUniProviders : TThreadList, IDisposable
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class UniProvidersFactory : TThreadList.ThreadListFactory
        {
            public static new UniProvidersFactory Instance;
            public UniProvidersFactory()
            {
                FInstanceTypeHandle = typeof(Devart.UniDac.TUniProviders).TypeHandle;
                // Links to the thread-list reference, matching TUniProviders deriving from
                // TThreadList.
                FClassParent = Elrevia.Vcl.TThreadList.ThreadListFactory.Instance;
            }
            static  UniProvidersFactory()
            {
                Instance = new Devart.UniDac.TUniProviders.UniProvidersFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TUniProviders).TypeHandle);
            }

            public override object CreateInstance()
            {
                // The parameterless override creates a new, separate provider list on each call.
                object Result = new TUniProviders();
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.UniProvider")]
    public partial class TUniProviderDesc
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class ProviderDescClass : ClassReference
        {
            public static ProviderDescClass Instance;
            public ProviderDescClass()
            {
                // No parent link is set; this reference derives directly from ClassReference.
                FInstanceTypeHandle = typeof(Devart.UniDac.TUniProviderDesc).TypeHandle;
            }
            static  ProviderDescClass()
            {
                Instance = new Devart.UniDac.TUniProviderDesc.ProviderDescClass();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TUniProviderDesc).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object Result = new TUniProviderDesc();
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.UniProvider")]
    public partial class TOptionsList : TStringList, IDisposable
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class OptionsListFactory : TStringList.StringListClass
        {
            public static new OptionsListFactory Instance;
            public OptionsListFactory()
            {
                FInstanceTypeHandle = typeof(Devart.UniDac.TOptionsList).TypeHandle;
                // Chains to the string-list reference, matching TOptionsList deriving from
                // TStringList.
                FClassParent = Elrevia.Vcl.TStringList.StringListClass.Instance;
            }
            static  OptionsListFactory()
            {
                Instance = new Devart.UniDac.TOptionsList.OptionsListFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TOptionsList).TypeHandle);
            }

            /// <summary>
            /// Virtual rather than an override; the prefix is handed unchanged to the option-list
            /// constructor.
            /// </summary>
            public virtual object CreateInstance([In()] String Prefix)
            {
                object Result = new TOptionsList(Prefix);
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.UniProvider")]
    public partial class TOption
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class OptionClass : ClassReference
        {
            public static OptionClass Instance;
            public OptionClass()
            {
                FInstanceTypeHandle = typeof(Devart.UniDac.TOption).TypeHandle;
            }
            static  OptionClass()
            {
                Instance = new Devart.UniDac.TOption.OptionClass();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.TOption).TypeHandle);
            }

            /// <summary>
            /// All four values go to the constructor unchanged. DefaultValue is a variant, and the
            /// InternalClasses array is passed as is.
            /// </summary>
            public virtual object CreateInstance([In()] String OptionName, int InternalIndex, ClassReference[] InternalClasses, [Variant()] object DefaultValue)
            {
                object Result = new TOption(OptionName, InternalIndex, InternalClasses, DefaultValue);
                return Result;
            }

            public virtual object CreateInstance()
            {
                // A second overload that builds an option with no arguments.
                object Result = new TOption();
                return Result;
            }

        }
    }
}
