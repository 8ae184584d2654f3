using System.Runtime.InteropServices;

namespace Devart.Sdac.Units
{
    /// <summary>
    /// The OLE automation call the OLE DB error handling needs: the error object of the calling
    /// thread.
    /// </summary>
    public sealed class OLEDBIntfUni
    {
        static OLEDBIntfUni()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ActiveX).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        /// <summary>
        /// Hands over (and clears) the error object the last failing call left on this thread;
        /// returns S_OK, or S_FALSE when there is none.
        /// </summary>
        [DllImport("oleaut32.dll", EntryPoint = "GetErrorInfo")]
        public static extern int GetErrorInfo(uint dwReserved, [MarshalAs(UnmanagedType.Interface)] out IErrorInfo pperrinfo);
    }
}
