/*
 * Collation whose comparison is a TLiteAnsiCollation delegate taking two AnsiString values.
 * DoCollate turns the engine's raw operands into AnsiStrings, from UTF-16 text for a Unicode
 * database and from the raw bytes otherwise, and returns the delegate's result unchanged as the
 * comparison value. The nested factory creates it from connection, name and delegate and is
 * chained under the base collation factory.
 */
using System;
using System.Runtime.CompilerServices;
using Devart.Dac;

namespace Devart.SQLiteDac
{
    public partial class TLiteAnsiCollationDesc : TCustomLiteCollationDesc
    {
        /// <summary>
        /// Called once for each comparison the engine makes with this collation's name.
        /// </summary>
        internal TLiteAnsiCollation FLiteAnsiCollation;

        public TLiteAnsiCollationDesc(TCRConnection Connection, string Name, TLiteAnsiCollation LiteAnsiCollation) : base(Connection, Name)
        {
            FLiteAnsiCollation = LiteAnsiCollation;
        }

        /// <summary>The callback receives the operands as byte strings, whatever the database encoding.</summary>
        protected internal override int DoCollate(int StrSize1, [System.Runtime.InteropServices.In] IntPtr pStr1, int StrSize2, [System.Runtime.InteropServices.In] IntPtr pStr2)
        {
            // The encoding is queried per comparison and matches the text representation chosen in
            // RegisterCollation.
            if ((FConnection as TSQLiteConnection).IsUnicodeDataBase())
                return FLiteAnsiCollation(new Elrevia.Delphi.AnsiString(GetWideStr(StrSize1, pStr1)), new Elrevia.Delphi.AnsiString(GetWideStr(StrSize2, pStr2)));
            else
                return FLiteAnsiCollation(GetAnsiStr(StrSize1, pStr1), GetAnsiStr(StrSize2, pStr2));
        }

        public partial class LiteAnsiCollationDescFactory : TCustomLiteCollationDesc.CustomLiteCollationDescFactory
        {
            public static new LiteAnsiCollationDescFactory Instance;
            public LiteAnsiCollationDescFactory()
            {
                FInstanceTypeHandle = typeof(TLiteAnsiCollationDesc).TypeHandle;
                // FClassParent points at the base collation factory, so this factory appears as
                // its child.
                FClassParent = TCustomLiteCollationDesc.CustomLiteCollationDescFactory.Instance;
            }

            static LiteAnsiCollationDescFactory()
            {
                Instance = new LiteAnsiCollationDescFactory();
                RuntimeHelpers.RunClassConstructor(typeof(TLiteAnsiCollationDesc).TypeHandle);
            }

            public virtual object CreateLiteAnsiCollationDesc(
                                                              TCRConnection Connection, 
                                                              String Name, 
                                                              TLiteAnsiCollation LiteAnsiCollation
                                                             ) 
                                                             { 
                                                              TLiteAnsiCollationDesc result = new TLiteAnsiCollationDesc(Connection, Name, LiteAnsiCollation); 
                                                              return result; 
                                                             }
        }
    }
}
