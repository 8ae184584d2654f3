using System;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TSQLiteCollationManager : IDisposable
    {
        public partial class SQLiteCollationManagerFactory : Elrevia.Delphi.ClassReference
        {
            public static SQLiteCollationManagerFactory Instance;
            /// <summary>
            /// This factory stands alone on ClassReference, with no FClassParent set.
            /// </summary>
            public SQLiteCollationManagerFactory()
            {
                FInstanceTypeHandle = typeof(TSQLiteCollationManager).TypeHandle;
            }

            static SQLiteCollationManagerFactory()
            {
                Instance = new SQLiteCollationManagerFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteCollationManager).TypeHandle);
            }

            /// <summary>
            /// Builds a new collation manager on every call, bound to the given connection. Nothing
            /// here caches or shares the result.
            /// </summary>
            public virtual object CreateSQLiteCollationManager(
                                                               TCRConnection Connection
                                                              ) 
                                                              { 
                                                               TSQLiteCollationManager result = new TSQLiteCollationManager(Connection); 
                                                               return result; 
                                                              }
        }
    }
}
