/*
 * Root class-reference object for TSQLiteFunctionManager. It sets a type handle but no
 * FClassParent, and CreateSQLiteFunctionManager builds a manager bound to the connection it is
 * given.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Vcl;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TSQLiteFunctionManager : IDisposable
    {
        public partial class FunctionManagerClass : Elrevia.Delphi.ClassReference
        {
            public static FunctionManagerClass Instance;
            public FunctionManagerClass()
            {
                FInstanceTypeHandle = typeof(TSQLiteFunctionManager).TypeHandle;
            }

            static FunctionManagerClass()
            {
                // Instance is assigned before TSQLiteFunctionManager's static constructor runs, so
                // that code can read it.
                Instance = new FunctionManagerClass();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteFunctionManager).TypeHandle);
            }

            public virtual object CreateSQLiteFunctionManager(
                                                              TCRConnection Connection
                                                             ) 
                                                             { 
                                                              // The connection is passed unchanged to the
                                                              // manager's constructor.
                                                              TSQLiteFunctionManager result = new TSQLiteFunctionManager(Connection); 
                                                              return result; 
                                                             }
        }
    }
}
