/*
 * Root class-reference object for the abstract TCustomLiteFunctionDesc. Unlike the factories
 * chained under a parent, it sets a type handle but no FClassParent. Its CreateLiteFunctionDesc
 * passes connection, name and argument count to Activator together with the base type, and the
 * factory of TLiteFunctionDesc adds a four-argument overload.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public abstract partial class TCustomLiteFunctionDesc : IDisposable
    {
        public partial class CustomLiteFunctionDescFactory : Elrevia.Delphi.ClassReference
        {
            public static CustomLiteFunctionDescFactory Instance;
            public CustomLiteFunctionDescFactory()
            {
                FInstanceTypeHandle = typeof(TCustomLiteFunctionDesc).TypeHandle;
            }

            static CustomLiteFunctionDescFactory()
            {
                // Instance is assigned before TCustomLiteFunctionDesc's static constructor runs,
                // and that constructor in turn initializes LiteFunctionUni.
                Instance = new CustomLiteFunctionDescFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TCustomLiteFunctionDesc).TypeHandle);
            }

            public virtual object CreateLiteFunctionDesc(
                                                         TCRConnection Connection, 
                                                         string Name, 
                                                         Int32 ParamCount
                                                        ) 
                                                        { 
                                                         object result = Activator.CreateInstance(typeof(TCustomLiteFunctionDesc), new object[] { Connection, Name, ParamCount }); 
                                                         return result; 
                                                        }
        }
    }
}
