// Stand-in for the runtime library's CheckLst unit, which can't be had; written from its callers.
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl
{
    /// <summary>The missing part of the in-repo CheckBoxItem: its class reference.</summary>
    internal partial class CheckBoxItem
    {
        [CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class CheckBoxMetaClass : ClassReference
        {
            public static CheckBoxMetaClass Instance;

            public CheckBoxMetaClass()
            {
                FInstanceTypeHandle = typeof(CheckBoxItem).TypeHandle;
            }

            static CheckBoxMetaClass()
            {
                Instance = new CheckBoxMetaClass();
                RuntimeHelpers.RunClassConstructor(typeof(CheckBoxItem).TypeHandle);
            }
        }
    }
}

namespace Elrevia.Vcl.Units
{
    /// <summary>The unit of the in-repo TCheckListBox: the size of a check box.</summary>
    public sealed class CheckLst /* UNIT */
    {
        static CheckLst()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(StdCtrls).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        public static int FCheckWidth = 13;

        public static int FCheckHeight = 13;
    }
}
