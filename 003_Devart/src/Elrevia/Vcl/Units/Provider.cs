/*
 * Gathers shared values and helpers: option flags, a fixed integer map, a list of field property
 * names, readers that fetch a named property through TypInfo, a converter from a string list to a
 * variant array, and a quoting routine for dotted names. The static constructor fills the readonly
 * fields first. It then forces the class constructors of the listed units to run in order, and
 * finally calls InitializeDependencies. Any code that touches Provider therefore finds those units
 * already initialized. None of the helpers keeps state between calls.
 */
namespace Elrevia.Vcl.Units {
    using System;
    using System.Reflection;
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    using System.Text;
    using System.Runtime.InteropServices;
    
    
    public sealed partial class Provider {
        
        public static bool InformixLob;
        
        /// <summary>
        /// The four option values set in the static constructor are 1, 2, 4 and 8, each a separate
        /// bit. A combination such as MetaDataOption | XMLOption = 5 still shows exactly which
        /// options are present.
        /// </summary>
        public static readonly int ResetOption;
        
        public static readonly int MetaDataOption;
        
        public static readonly int XMLOption;
        
        public static readonly int XMLUTF8Option;
        
        /// <summary>
        /// Holds 38 integers, so valid indexes run from 0 to 37, and any other index throws
        /// IndexOutOfRangeException.
        /// </summary>
        internal static readonly int[] PacketTypeMap;
        
        /// <summary>
        /// Eleven property names in the order written here. Readonly fixes only the array
        /// reference, so its elements can still be replaced in place.
        /// </summary>
        internal static readonly string[] ExtraFieldProps;
        /// <summary>
        /// Static class constructor.
        /// </summary>
        static Provider() {
            ResetOption = 2;
            MetaDataOption = 1;
            XMLOption = 4;
            XMLUTF8Option = 8;
            PacketTypeMap = new int[] {
                    0,
                    9,
                    1,
                    1,
                    1,
                    3,
                    4,
                    4,
                    5,
                    6,
                    7,
                    8,
                    11,
                    11,
                    1,
                    11,
                    11,
                    11,
                    11,
                    11,
                    11,
                    11,
                    0,
                    9,
                    10,
                    1,
                    12,
                    13,
                    14,
                    14,
                    11,
                    11,
                    0,
                    0,
                    0,
                    9,
                    17,
                    18};
            ExtraFieldProps = new string[] {
                    "Alignment",
                    "DisplayLabel",
                    "DisplayWidth",
                    "Visible",
                    "EditMask",
                    "DisplayFormat",
                    "EditFormat",
                    "MinValue",
                    "MaxValue",
                    "currency",
                    "DisplayValues"};
            // Each call runs that type's static constructor only if it has not run yet. These
            // units are initialized in this order, before InitializeDependencies is called.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ActiveX).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Db).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(SqlTimSt).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBClient).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DSIntf).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Midas).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TypInfo).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBCommon).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(FMTBcd).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(MidConst).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBConsts).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(StrUtils).TypeHandle);
            InitializeDependencies();
        }
        
        /// <summary>
        /// Looks PropName up on Instance with default type kinds. If the lookup gives null, the
        /// result is null. Otherwise the value comes from TypInfo.GetObjectProp with a default
        /// class reference.
        /// </summary>
        public static object GetObjectProperty(System.MarshalByRefObject Instance, [System.Runtime.InteropServices.In()] string PropName) {
            System.Reflection.MemberInfo PropInfo = TypInfo.GetPropInfo(Instance, PropName, default(Elrevia.Vcl.TTypeKinds));
            object result;
            if ((object)(PropInfo) == null) {
                result = null;
            } else {
                result = TypInfo.GetObjectProp(Instance, PropInfo, default(Elrevia.Delphi.ClassReference));
            }
            return result;
        }
        
        /// <summary>
        /// Uses the same lookup as GetObjectProperty, but a null lookup yields an empty string
        /// instead of null, so callers can use the result without a null check.
        /// </summary>
        public static string GetStringProperty(System.MarshalByRefObject Instance, [System.Runtime.InteropServices.In()] string PropName) {
            System.Reflection.MemberInfo PropInfo = TypInfo.GetPropInfo(Instance, PropName, default(Elrevia.Vcl.TTypeKinds));
            string result;
            if ((object)(PropInfo) == null) {
                result = "";
            } else {
                result = TypInfo.GetStrProp(Instance, PropInfo);
            }
            return result;
        }
        
        [return: Elrevia.Vcl.Variant]
        public static object VarArrayFromStrings(Elrevia.Vcl.TStrings Strings) {
            object R;
            R = Variants.Null();
            if (Strings.Count > 0) {
                int[] bounds = new int[] {0, (Strings.Count - 1)};
                R = Variants.VarArrayCreate(bounds, 8);
                int last = (Strings.Count - 1);
                for (int I = 0; I <= last; I++) {
                    Elrevia.Vcl.VariantHelper.set_Items(R, new int[] {I}, Elrevia.Vcl.VariantHelper.op_Implicit(Strings.get_Strings(I)));
                }
            }
            return R;
        }
        
        /// <summary>
        /// Wraps the whole name in QuoteChar and also closes and reopens the quote around each dot.
        /// For example, dbo.Orders with a double quote becomes "dbo"."Orders". An empty QuoteChar
        /// leaves the text unchanged.
        /// </summary>
        internal static string QuoteFullName([System.Runtime.InteropServices.In()] string FullName, [System.Runtime.InteropServices.In()] string QuoteChar) {
            StringBuilder R;
            int DotPos;
            int StartPos;
            int Len;
            Len = default(System.Int32);
            // A null name leaves Len at 0, so the range copied below is empty.
            if ((null != FullName)) {
                Len = FullName.Length;
            }
            StartPos = 0;
            if (Len > 1) {
                // A first character with code 0 or 1 is skipped by starting the copy at index 1.
                // This check applies only when the name is longer than one character, so a
                // one-character name is always kept whole.
                if (FullName[0] < 2) {
                    StartPos = 1;
                }
            }
            // Capacity is twice Len plus one, e.g. 20 for a nine-character name, which leaves room
            // for the quote characters added below.
            R = new StringBuilder(FullName, StartPos, (Len - StartPos), ((Len + 1) << 1));
            R.Insert(0, QuoteChar);
            R.Append(QuoteChar);
            // Scanning from the end keeps the remaining indexes valid, since both inserts land at
            // or after DotPos and positions below it do not move. Inserting after the dot first
            // keeps DotPos on the dot for the second insert. The scan starts on the trailing quote
            // added just above.
            for (DotPos = (R.Length - 1); DotPos >= 0; DotPos--) {
                if (R[DotPos] == "."[0]) {
                    R.Insert((DotPos + 1), QuoteChar);
                    R.Insert(DotPos, QuoteChar);
                }
            }
            return R.ToString();
        }
        
        public static void InitializeDependencies() {
        }
        
        /// <summary>
        /// Has only these field declarations, one for each listed type, and no methods or
        /// constructors.
        /// </summary>
        private class ProviderTypeRefs {
            
            private Elrevia.Vcl.EDSWriter EDSWriter;
            
            private Elrevia.Vcl.TCustomPacketWriter TCustomPacketWriter;
            
            private Elrevia.Vcl.TGetRecordOption TGetRecordOption;
            
            private Elrevia.Vcl.TGetRecordOptions TGetRecordOptions;
            
            private Elrevia.Vcl.TDataRequestEvent TDataRequestEvent;
            
            private Elrevia.Vcl.TProviderOption TProviderOption;
            
            private Elrevia.Vcl.TProviderOptions TProviderOptions;
            
            private Elrevia.Vcl.TDataPacketWriter TDataPacketWriter;
            
            private Elrevia.Vcl.TResolverResponse TResolverResponse;
            
            private Elrevia.Vcl.Units.Provider.TSQLInfo TSQLInfo;
            
            private Elrevia.Vcl.TUpdateTree TUpdateTree;
            
            private Elrevia.Vcl.TLocalAppServer TLocalAppServer;
            
            private Elrevia.Vcl.IProviderContainer IProviderContainer;
        }
    }
}
