/*
 * Holds two GUID-formatted strings, LIBID_Midas and IID_IAppServer. Its static constructor first
 * makes sure the System, Variants and DSIntf units are initialized, then calls InitializeMidas.
 */
namespace Elrevia.Vcl.Units {
    using Elrevia.Delphi;
    using Elrevia.Vcl;
    
    
    public sealed class Midas {
        
        public static readonly string LIBID_Midas;
        
        public const string IID_IAppServer = "1AEFCC20-7A24-11D2-98B0-C69BEB4B5B6D";
        /// <summary>
        /// Static class constructor.
        /// </summary>
        static Midas() {
            LIBID_Midas = "83F57D68-CA9A-11D2-9088-00C04FA35CFA";
            // RunClassConstructor runs a type's static constructor only if it has not run yet.
            // These three units are therefore set up, in this order, before InitializeMidas is
            // called.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Variants).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DSIntf).TypeHandle);
            InitializeMidas();
        }
        
        public static void InitializeMidas() {
        }
        
        /// <summary>
        /// Has only these field declarations, one for each listed interface type, and no methods or
        /// constructors.
        /// </summary>
        private class MidasTypeRefs {
            
            private Elrevia.Vcl.IAppServer IAppServer;
            
            private Elrevia.Vcl.IAppServerDisp IAppServerDisp;
        }
    }
}
