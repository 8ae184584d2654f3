/*
 * Class-reference singletons for parameter info, data-access errors, local connection pools, the
 * pool validation thread, I/O helpers and server enumeration. Each static constructor assigns the
 * shared Instance before forcing the described class's static constructor, so that class's
 * initialization can rely on the factory. Where a factory derives from another reference, its
 * instance constructor stores the parent's singleton in FClassParent, giving a chain that follows
 * the class hierarchy. CreateInstance overloads pass their arguments straight to the matching
 * constructor and return the new object.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
namespace Devart.Dac {
    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
    public partial class TDAParamInfo : TCollectionItem
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class ParamInfoFactory : TCollectionItem.TCollectionItemFactory
        {
            /// <summary>
            /// Hides the collection-item factory's Instance; each level keeps its own singleton.
            /// </summary>
            public static new ParamInfoFactory Instance;
            /// <summary>
            /// Alias returning the same singleton as Instance.
            /// </summary>
            public static ParamInfoFactory ParamInfoTypeInfo => Instance;
            public ParamInfoFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Dac.TDAParamInfo).TypeHandle;
                // Links to the collection-item reference; reading that Instance runs its static
                // constructor first, so the stored parent is already initialized.
                FClassParent = TCollectionItem.TCollectionItemFactory.Instance;
            }
            static  ParamInfoFactory()
            {
                Instance = new Devart.Dac.TDAParamInfo.ParamInfoFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TDAParamInfo).TypeHandle);
            }

            public override object CreateInstance(TCollection Collection)
            {
                // New parameter info is created already attached to the collection passed in.
                object Result = new TDAParamInfo(Collection);
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
    public partial class EDAError : EDatabaseError
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class EDAErrorFactory : EDatabaseError.DatabaseErrorFactory
        {
            /// <summary>
            /// Declared without new, although EOraError's reference further down hides it with its
            /// own singleton.
            /// </summary>
            public static EDAErrorFactory Instance;
            public EDAErrorFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Dac.EDAError).TypeHandle;
                // Chains the error reference to the general database-error reference, in step with
                // EDAError deriving from EDatabaseError.
                FClassParent = Elrevia.Vcl.EDatabaseError.DatabaseErrorFactory.Instance;
            }
            static  EDAErrorFactory()
            {
                Instance = new Devart.Dac.EDAError.EDAErrorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.EDAError).TypeHandle);
            }

            /// <summary>
            /// Virtual and not an override. It passes the numeric error code and the message
            /// unchanged to the EDAError constructor.
            /// </summary>
            public virtual object CreateInstance(int ErrorCode, String Msg)
            {
                // Builds the exception object only; raising it is up to the caller.
                object Result = new EDAError(ErrorCode, Msg);
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRConnectionPool")]
    public abstract partial class TCRLocalConnectionPool : TCRConnectionPool
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class LocalConnectionPoolFactory : Devart.Dac.TCRConnectionPool.ConnectionPoolFactory
        {
            public static new LocalConnectionPoolFactory Instance;
            /// <summary>
            /// Alias returning the same singleton.
            /// </summary>
            public static LocalConnectionPoolFactory LocalConnectionPoolTypeInfo => Instance;
            public LocalConnectionPoolFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Dac.TCRLocalConnectionPool).TypeHandle;
                // Parent link to the general connection-pool reference, matching the base class.
                FClassParent = Devart.Dac.TCRConnectionPool.ConnectionPoolFactory.Instance;
            }
            static  LocalConnectionPoolFactory()
            {
                Instance = new Devart.Dac.TCRLocalConnectionPool.LocalConnectionPoolFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRLocalConnectionPool).TypeHandle);
            }

            public override object CreateInstance(Devart.Dac.TCRConnectionPoolManager Manager, Devart.Dac.TCRConnectionParameters ConnectionParameters)
            {
                object Result = Activator.CreateInstance(typeof(TCRLocalConnectionPool), Manager, ConnectionParameters);
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRConnectionPool")]
    public partial class TValidateThread : TThread
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class ValidateThreadFactory : TThread.ThreadFactory
        {
            /// <summary>
            /// Hides ThreadFactory.Instance with this thread type's own singleton.
            /// </summary>
            public static new ValidateThreadFactory Instance;
            public ValidateThreadFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Dac.TValidateThread).TypeHandle;
                // Links the validation thread reference to the generic thread reference.
                FClassParent = Elrevia.Vcl.TThread.ThreadFactory.Instance;
            }
            static  ValidateThreadFactory()
            {
                Instance = new Devart.Dac.TValidateThread.ValidateThreadFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TValidateThread).TypeHandle);
            }

            /// <summary>
            /// Each call makes a new thread object tied to the pool manager passed in.
            /// </summary>
            public virtual object CreateInstance(TCRConnectionPoolManager Manager)
            {
                object Result = new TValidateThread(Manager);
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRVio")]
    public partial class TCRIOHandlerUtils
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class IOHandlerUtilsFactory : ClassReference
        {
            /// <summary>
            /// Singleton with no parent link; this reference derives straight from ClassReference.
            /// </summary>
            public static IOHandlerUtilsFactory Instance;
            public IOHandlerUtilsFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Dac.TCRIOHandlerUtils).TypeHandle;
            }
            static  IOHandlerUtilsFactory()
            {
                Instance = new Devart.Dac.TCRIOHandlerUtils.IOHandlerUtilsFactory();
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRIOHandlerUtils).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Creates a new helper object with no arguments on every call.
                object Result = new TCRIOHandlerUtils();
                return Result;
            }

        }
    }

    [Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.DBAccess")]
    public partial class TCRServerEnumerator
    {
        [System.CLSCompliantAttribute(false), ComVisibleAttribute(false)]
        public partial class ServerEnumeratorFactory : ClassReference
        {
            public static ServerEnumeratorFactory Instance;
            /// <summary>
            /// Alias for the server enumerator singleton.
            /// </summary>
            public static ServerEnumeratorFactory ServerEnumeratorTypeInfo => Instance;
            public ServerEnumeratorFactory()
            {
                FInstanceTypeHandle = typeof(Devart.Dac.TCRServerEnumerator).TypeHandle;
            }
            static  ServerEnumeratorFactory()
            {
                Instance = new Devart.Dac.TCRServerEnumerator.ServerEnumeratorFactory();
                // Ensures TCRServerEnumerator's static initialization has run before the factory
                // is first used.
                RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.TCRServerEnumerator).TypeHandle);
            }

            public virtual object CreateInstance()
            {
                // Builds a fresh enumerator with no arguments.
                object Result = new TCRServerEnumerator();
                return Result;
            }

        }
    }
}
