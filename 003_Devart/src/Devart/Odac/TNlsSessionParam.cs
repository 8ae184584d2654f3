/*
 * Carries one session parameter as a name, a value and a flag marking it user-defined, and makes
 * sure the OraClassesUni type is initialized before this type's statics are used.
 */
using System.EnterpriseServices;
using System.Data.Common;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using Elrevia.Vcl;
using Microsoft.Win32;
namespace Devart.Odac {
    [StructLayout(LayoutKind.Auto)]
    public struct TNlsSessionParam {
        public string Name;
        public string Value;
        public bool IsUserDefined;
        /// <summary>
        /// RunClassConstructor runs OraClassesUni's type initializer once at most, so repeated
        /// calls do nothing further.
        /// </summary>
        static TNlsSessionParam() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraClassesUni).TypeHandle);
        }
    }
}
