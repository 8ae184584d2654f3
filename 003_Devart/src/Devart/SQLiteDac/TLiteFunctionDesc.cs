/*
 * Class-reference object for TLiteFunctionDesc, chained under the base function-descriptor
 * factory. Its CreateLiteFunctionDesc takes a TLiteFunction delegate besides connection, name and
 * argument count, and builds the descriptor through a direct constructor call.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TLiteFunctionDesc : TCustomLiteFunctionDesc
    {
        public partial class LiteFunctionDescFactory : TCustomLiteFunctionDesc.CustomLiteFunctionDescFactory
        {
            public static new LiteFunctionDescFactory Instance;
            public LiteFunctionDescFactory()
            {
                FInstanceTypeHandle = typeof(TLiteFunctionDesc).TypeHandle;
                FClassParent = TCustomLiteFunctionDesc.CustomLiteFunctionDescFactory.Instance;
            }

            static LiteFunctionDescFactory()
            {
                Instance = new LiteFunctionDescFactory();
                // Instance is in place before TLiteFunctionDesc's static constructor is forced.
                RuntimeHelpers.RunClassConstructor(typeof(TLiteFunctionDesc).TypeHandle);
            }

            public virtual object CreateLiteFunctionDesc(
                                                         TCRConnection Connection, 
                                                         String Name, 
                                                         Int32 ParamCount, 
                                                         TLiteFunction LiteFunction
                                                        ) 
                                                        { 
                                                         // This is an overload beside the inherited
                                                         // three-argument form, not an override of it.
                                                         TLiteFunctionDesc result = new TLiteFunctionDesc(Connection, Name, ParamCount, LiteFunction); 
                                                         return result; 
                                                        }
        }
    }
}
