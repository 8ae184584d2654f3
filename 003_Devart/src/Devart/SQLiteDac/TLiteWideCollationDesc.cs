/*
 * Class-reference object for TLiteWideCollationDesc, chained under the base collation factory.
 * CreateLiteWideCollationDesc builds the descriptor from a connection, a name and a
 * TLiteWideCollation delegate; TSQLiteCollationManager.RegisterDefaultCollations builds one with
 * the default Unicode comparison.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TLiteWideCollationDesc : TCustomLiteCollationDesc
    {
        public partial class LiteWideCollationDescFactory : TCustomLiteCollationDesc.CustomLiteCollationDescFactory
        {
            public static new LiteWideCollationDescFactory Instance;
            public LiteWideCollationDescFactory()
            {
                FInstanceTypeHandle = typeof(TLiteWideCollationDesc).TypeHandle;
                FClassParent = TCustomLiteCollationDesc.CustomLiteCollationDescFactory.Instance;
            }

            static LiteWideCollationDescFactory()
            {
                // Instance is assigned first, then TLiteWideCollationDesc's static constructor is
                // forced.
                Instance = new LiteWideCollationDescFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TLiteWideCollationDesc).TypeHandle);
            }

            public virtual object CreateLiteWideCollationDesc(
                                                              TCRConnection Connection, 
                                                              String Name, 
                                                              TLiteWideCollation LiteWideCollation
                                                             ) 
                                                             { 
                                                              // The delegate is passed unchanged and decides every
                                                              // comparison made under this name.
                                                              TLiteWideCollationDesc result = new TLiteWideCollationDesc(Connection, Name, LiteWideCollation); 
                                                              return result; 
                                                             }
        }
    }
}
