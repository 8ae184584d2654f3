/*
 * Class-reference object for TLiteServerEnumerator, placed under the generic server-enumerator
 * factory. Its CreateInstance returns a new SQLite server enumerator.
 */
using System.Data.Common;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TLiteServerEnumerator : TCRServerEnumerator
    {
        public partial class LiteServerEnumeratorFactory : TCRServerEnumerator.ServerEnumeratorFactory
        {
            public static new LiteServerEnumeratorFactory Instance;
            public LiteServerEnumeratorFactory()
            {
                FInstanceTypeHandle = typeof(TLiteServerEnumerator).TypeHandle;
                FClassParent = TCRServerEnumerator.ServerEnumeratorFactory.Instance;
            }

            static LiteServerEnumeratorFactory()
            {
                // Instance is published before TLiteServerEnumerator's static initialization is
                // forced.
                Instance = new LiteServerEnumeratorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TLiteServerEnumerator).TypeHandle);
            }

            public override object CreateInstance() { TLiteServerEnumerator result = new TLiteServerEnumerator(); return result; }
        }
    }
}
