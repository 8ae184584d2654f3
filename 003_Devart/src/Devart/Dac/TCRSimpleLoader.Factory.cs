/*
 * Class-reference object for TCRSimpleLoader. It records the loader's type handle and links
 * through FClassParent to the shared instance of the general loader factory, so the chain of
 * factories follows the class hierarchy. CreateInstance passes the type to Activator instead of
 * calling a constructor.
 */
using System;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;

namespace Devart.Dac
{
    public abstract partial class TCRSimpleLoader : TCRLoader
    {
        public partial class SimpleLoaderFactory : TCRLoader.LoaderClassFactory
        {
            public static new SimpleLoaderFactory Instance;
            public SimpleLoaderFactory()
            {
                FInstanceTypeHandle = typeof(TCRSimpleLoader).TypeHandle;
                FClassParent = TCRLoader.LoaderClassFactory.Instance;
            }

            static SimpleLoaderFactory()
            {
                Instance = new SimpleLoaderFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCRSimpleLoader).TypeHandle);
            }

            public override object CreateInstance() { object result = Activator.CreateInstance(typeof(TCRSimpleLoader)); return result; }
        }
    }
}
