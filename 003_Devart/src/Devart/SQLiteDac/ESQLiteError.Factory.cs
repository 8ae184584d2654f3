/*
 * Class-reference object that produces ESQLiteError exceptions from an error code and a message.
 * It sits under the generic EDAError factory in the FClassParent chain and overrides its
 * CreateInstance, so the same call made on this factory yields the SQLite error type.
 */
using System;
using System.Data.Common;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class ESQLiteError : EDAError, IDisposable
    {
        public partial class SQLiteErrorFactory : EDAError.EDAErrorFactory
        {
            public static new SQLiteErrorFactory Instance;
            public SQLiteErrorFactory()
            {
                FInstanceTypeHandle = typeof(ESQLiteError).TypeHandle;
                FClassParent = EDAError.EDAErrorFactory.Instance;
            }

            static SQLiteErrorFactory()
            {
                // Instance is assigned first, then ESQLiteError's static constructor is forced, so
                // code run there can already read Instance.
                Instance = new SQLiteErrorFactory();
                RuntimeHelpers.RunClassConstructor(typeof(ESQLiteError).TypeHandle);
            }

            public override object CreateInstance(
                                                  Int32 ErrorCode, 
                                                  String ErrorMsg
                                                 ) 
                                                 { 
                                                  // ErrorCode and ErrorMsg go to the ESQLiteError
                                                  // constructor unchanged.
                                                  ESQLiteError result = new ESQLiteError(ErrorCode, ErrorMsg); 
                                                  return result; 
                                                 }
        }
    }
}
