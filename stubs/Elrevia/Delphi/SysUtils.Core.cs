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

        /// <summary>The same metaclass under the other name callers give it.</summary>
        [CLSCompliant(false), ComVisible(false)]
        public class __ne2be693c2a35bd4f75b4e06a : MetaClass
        {
            public static __ne2be693c2a35bd4f75b4e06a __nb235c1e93c71e7796b98d39c;

            static __ne2be693c2a35bd4f75b4e06a()
            {
                __nb235c1e93c71e7796b98d39c = new __ne2be693c2a35bd4f75b4e06a();
            }
        }
    }
}
