/*
 * Each nested factory below acts as a class reference: it holds one shared Instance, records the
 * runtime type it stands for, and creates new objects of that type through CreateInstance. Every
 * static constructor builds the singleton first and then forces the described class's own static
 * constructor to run, so the class is initialized before the factory is used. Factories that also
 * set FClassParent link to their parent type's singleton, so the references form a chain that
 * mirrors the class hierarchy. Alias properties such as ScriptProcessorTypeInfo return that same
 * singleton and add no state.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.Dac {
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DAScript")]
    public partial class TDAScriptProcessor : IDisposable
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class ScriptProcessorFactory : ClassReference
        {
            /// <summary>
            /// Process-wide singleton, assigned once by the static constructor below; every
            /// CreateInstance call on it builds a fresh processor for the owner passed in.
            /// </summary>
            public static ScriptProcessorFactory Instance;
            /// <summary>
            /// Alias for Instance, so code reading either name gets the same object.
            /// </summary>
            public static ScriptProcessorFactory ScriptProcessorTypeInfo => Instance;
            public ScriptProcessorFactory()
            {
                // Records which runtime type this reference stands for. No FClassParent is set
                // here, unlike the factories further down that chain to a parent.
                FInstanceTypeHandle = typeof(Devart.Dac.TDAScriptProcessor).TypeHandle;
            }
            static  ScriptProcessorFactory()
            {
                Instance = new Devart.Dac.TDAScriptProcessor.ScriptProcessorFactory();
                // Runs after Instance is assigned, so TDAScriptProcessor's own static
                // initialization can already see a non-null factory singleton.
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDAScriptProcessor).TypeHandle);
            }

            /// <summary>
            /// Virtual, so a derived reference can return a different processor type for the same
            /// script owner.
            /// </summary>
            public virtual object CreateInstance(TDAScript Owner)
            {
                object Result = new TDAScriptProcessor(Owner);
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DAScript")]
    public partial class TDAStatement : TCollectionItem
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class StatementFactory : TCollectionItem.TCollectionItemFactory
        {
            /// <summary>
            /// Declared with new because the parent factory has its own Instance. Code that reads
            /// it through the parent type still gets the parent's singleton, not this one.
            /// </summary>
            public static new StatementFactory Instance;
            public StatementFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Dac.TDAStatement).TypeHandle;
                // Reading the parent's Instance here triggers TCollectionItemFactory's static
                // constructor first, so the parent link is already initialized when it is stored.
                FClassParent = TCollectionItem.TCollectionItemFactory.Instance;
            }
            static  StatementFactory()
            {
                Instance = new Devart.Dac.TDAStatement.StatementFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDAStatement).TypeHandle);
            }

            /// <summary>
            /// Overrides the collection-based creator, so items created through this reference are
            /// TDAStatement objects attached to the given collection.
            /// </summary>
            public override object CreateInstance(TCollection Collection)
            {
                object Result = new TDAStatement(Collection);
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TCRLoader : IDisposable
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class LoaderClassFactory : ClassReference
        {
            public static LoaderClassFactory Instance;
            /// <summary>
            /// Alias for the same loader singleton.
            /// </summary>
            public static LoaderClassFactory LoaderTypeInfo => Instance;
            public LoaderClassFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Dac.TCRLoader).TypeHandle;
            }
            static  LoaderClassFactory()
            {
                Instance = new Devart.Dac.TCRLoader.LoaderClassFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRLoader).TypeHandle);
            }

            protected internal virtual TCRRecordSet.CRRecordSetFactory GetRecordSetClass()
            {
                Elrevia.Delphi.Units.System.Assert("Assertion failure", "D:\\Projects\\Delphi\\Dac\\Common\\Source\\CRAccess.pas", 4453);
                // Returns the shared TCRRecordSet class reference rather than creating a record
                // set.
                TCRRecordSet.CRRecordSetFactory Result = Devart.Dac.TCRRecordSet.CRRecordSetFactory.Instance;
                return Result;
            }

            public virtual object CreateInstance()
            {
                // Builds a loader with no arguments; each call returns a new object.
                object Result = new TCRLoader();
                return Result;
            }

            public virtual TCRLoaderColumn.LoaderColumnFactory GetColumnClass()
            {
                // Tells callers which column class to use for this loader; here it is always the
                // TCRLoaderColumn singleton, although derived loader references can override it.
                TCRLoaderColumn.LoaderColumnFactory Result = TCRLoaderColumn.LoaderColumnFactory.Instance;
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TCRLoaderColumn
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class LoaderColumnFactory : ClassReference
        {
            public static LoaderColumnFactory Instance;
            public static LoaderColumnFactory LoaderColumnTypeInfo => Instance;
            public LoaderColumnFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Dac.TCRLoaderColumn).TypeHandle;
            }
            static  LoaderColumnFactory()
            {
                Instance = new Devart.Dac.TCRLoaderColumn.LoaderColumnFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRLoaderColumn).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object Result = new TCRLoaderColumn();
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public partial class TCRLoaderColumns : TList
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class LoaderColumnsFactory : TList.ListFactory
        {
            /// <summary>
            /// Hides TList.ListFactory.Instance; the two singletons are distinct objects linked
            /// through FClassParent.
            /// </summary>
            public static new LoaderColumnsFactory Instance;
            public LoaderColumnsFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Dac.TCRLoaderColumns).TypeHandle;
                // Points the chain at the list factory, matching TCRLoaderColumns deriving from
                // TList.
                FClassParent = Elrevia.Vcl.TList.ListFactory.Instance;
            }
            static  LoaderColumnsFactory()
            {
                Instance = new Devart.Dac.TCRLoaderColumns.LoaderColumnsFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRLoaderColumns).TypeHandle);
            }

            /// <summary>
            /// Overrides the list creator, so the parameterless creation path yields a
            /// TCRLoaderColumns.
            /// </summary>
            public override object CreateInstance()
            {
                object Result = new TCRLoaderColumns();
                return Result;
            }

        }
    }


    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
    public abstract partial class TCRAlerter : IDisposable
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class AlerterFactory : ClassReference
        {
            public static AlerterFactory Instance;
            public static AlerterFactory AlerterTypeInfo => Instance;
            /// <summary>
            /// A third name for the same singleton, alongside Instance and AlerterTypeInfo.
            /// </summary>
            public static AlerterFactory sharedInstance => Instance;
            public AlerterFactory()
            {
                // Stands for the alerter base type; derived alerter references, such as the one in
                // UniDac, replace both this handle and the creation method.
                FInstanceTypeHandle = typeof(Devart.Dac.TCRAlerter).TypeHandle;
            }
            static  AlerterFactory()
            {
                Instance = new Devart.Dac.TCRAlerter.AlerterFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRAlerter).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                object Result = Activator.CreateInstance(typeof(TCRAlerter));
                return Result;
            }

        }
    }
}
