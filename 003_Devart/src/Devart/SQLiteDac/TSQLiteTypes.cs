using System;
using System.Data.Common;
using System.Data.SqlTypes;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TSQLiteTypes : IDisposable
    {
        public partial class SQLiteTypesFactory : Elrevia.Delphi.ClassReference
        {
            public static SQLiteTypesFactory Instance;
            /// <summary>
            /// This factory derives straight from ClassReference and sets no FClassParent, so it
            /// heads its own chain.
            /// </summary>
            public SQLiteTypesFactory()
            {
                FInstanceTypeHandle = typeof(TSQLiteTypes).TypeHandle;
            }

            static SQLiteTypesFactory()
            {
                Instance = new SQLiteTypesFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TSQLiteTypes).TypeHandle);
            }

            /// <summary>
            /// Takes a TSQLiteConnection rather than the general TCRConnection that the sibling
            /// manager factories accept.
            /// </summary>
            public virtual object CreateSQLiteTypes(
                                                    TSQLiteConnection Connection
                                                   ) 
                                                   { 
                                                    TSQLiteTypes result = new TSQLiteTypes(Connection); 
                                                    return result; 
                                                   }
        }
    }
}
