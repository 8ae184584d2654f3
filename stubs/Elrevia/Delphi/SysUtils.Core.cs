// Stand-in for the runtime library's SysUtils unit (its conversion exception), which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Delphi
{
    /// <summary>Raised when a value cannot be converted (a string that is not a number or a date …).</summary>
    [TUnitName("SysUtils")]
    public class EConvertError : Exception
    {
        public EConvertError(string Msg) : base(Msg)
        {
        }

        [CLSCompliant(false), ComVisible(false)]
        public class MetaClass : ClassReference
        {
            public static MetaClass Instance;

            public MetaClass()
            {
                FInstanceTypeHandle = typeof(EConvertError).TypeHandle;
            }

            static MetaClass()
            {
                Instance = new MetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(EConvertError).TypeHandle);
            }

            public virtual object CreateInstance(string Msg)
            {
                return new EConvertError(Msg);
            }
        }
    }
}
