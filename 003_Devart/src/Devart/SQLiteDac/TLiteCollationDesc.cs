/*
 * Collation whose comparison is a TLiteCollation delegate taking two .NET strings. DoCollate
 * decodes both operands before calling it: UTF-16 text for a Unicode database, and raw bytes
 * passed through AnsiToString otherwise. The delegate's return value goes back to the engine
 * unchanged. The nested factory builds the descriptor from connection, name and delegate under the
 * base collation factory.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TLiteCollationDesc : TCustomLiteCollationDesc
    {
        /// <summary>
        /// Called once for each comparison the engine makes under this collation's name.
        /// </summary>
        internal TLiteCollation FLiteCollation;

        public TLiteCollationDesc(TCRConnection Connection, string Name, TLiteCollation LiteCollation) : base(Connection, Name)
        {
            FLiteCollation = LiteCollation;
        }

        /// <summary>The callback receives the operands as strings, whatever the database encoding.</summary>
        protected internal override int DoCollate(int StrSize1, [System.Runtime.InteropServices.In] IntPtr pStr1, int StrSize2, [System.Runtime.InteropServices.In] IntPtr pStr2)
        {
            // The encoding is read per comparison and agrees with the text representation
            // RegisterCollation chose.
            if ((FConnection as TSQLiteConnection).IsUnicodeDataBase())
                return FLiteCollation(GetWideStr(StrSize1, pStr1), GetWideStr(StrSize2, pStr2));
            else
                return FLiteCollation(Elrevia.Delphi.Units.System.AnsiToString(GetAnsiStr(StrSize1, pStr1).Data), Elrevia.Delphi.Units.System.AnsiToString(GetAnsiStr(StrSize2, pStr2).Data));
        }

        public partial class LiteCollationDescFactory : TCustomLiteCollationDesc.CustomLiteCollationDescFactory
        {
            public static new LiteCollationDescFactory Instance;
            public LiteCollationDescFactory()
            {
                FInstanceTypeHandle = typeof(TLiteCollationDesc).TypeHandle;
                // Linked to the base collation factory as its parent.
                FClassParent = TCustomLiteCollationDesc.CustomLiteCollationDescFactory.Instance;
            }

            static LiteCollationDescFactory()
            {
                Instance = new LiteCollationDescFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TLiteCollationDesc).TypeHandle);
            }

            public virtual object CreateLiteCollationDesc(
                                                          TCRConnection Connection, 
                                                          String Name, 
                                                          TLiteCollation LiteCollation
                                                         ) 
                                                         { 
                                                          TLiteCollationDesc result = new TLiteCollationDesc(Connection, Name, LiteCollation); 
                                                          return result; 
                                                         }
        }
    }
}
