// Stand-in for the runtime library's ActiveX unit (the class-factory interface), which can't be had; written from its callers.
namespace Elrevia.Vcl
{
    /// <summary>
    /// The COM class-factory interface, named only as the result of TDllGetClassObject
    /// (Elrevia.Vcl.Enums.cs); nothing calls its members, so none are declared.
    /// </summary>
    [System.Runtime.InteropServices.GuidAttribute("00000001-0000-0000-C000-000000000046")]
    public interface IClassFactory
    {
    }
}
