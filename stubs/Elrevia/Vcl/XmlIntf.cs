// Stand-in for the runtime library's XmlIntf unit, which can't be had; written from its callers (its interfaces are in the repo, XMLSchema_Intf.cs).
namespace Elrevia.Vcl.Units
{
    using System.Runtime.CompilerServices;

    public sealed class XmlIntf
    {
        static XmlIntf()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(XmlDom).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
