/*
 * Ties the InterBase provider into the provider registry for the life of the process. Loading the
 * type runs the class constructors of the units it relies on, queues Finalization as an exit
 * procedure and only then calls Initialize, which registers the shared provider instance and makes
 * two empty lists.
 */
using System.Runtime.CompilerServices;
using Elrevia.Vcl;

namespace Devart.UniDac.InterBase.Units
{
    /// <summary>
    /// The unit of the InterBase provider: it registers the provider with UniProviders and holds
    /// the function and macro tables of its SQL formatter, which start empty.
    /// </summary>
    public sealed class InterBaseUniProvider
    {
        internal static TStringList IBCFunctions;
        internal static TStringList IBCMacros;

        public static void Initialize()
        {
            Devart.UniDac.Units.UniProvider.UniProviders.RegisterProvider(TInterBaseUniProvider.ProviderClass.Instance);
            IBCFunctions = new TStringList();
            IBCMacros = new TStringList();
        }

        public static void Finalization()
        {
            // Undoes Initialize with the same provider instance, then frees both lists, so it
            // relies on Initialize having run first.
            Devart.UniDac.Units.UniProvider.UniProviders.UnRegisterProvider(TInterBaseUniProvider.ProviderClass.Instance);
            IBCFunctions.Free();
            IBCMacros.Free();
        }

        static InterBaseUniProvider()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.Units.UniProvider).TypeHandle);
            Elrevia.Delphi.Units.System.AddExitProc(new Elrevia.Delphi._FinalizeHandler(Finalization));
            Initialize();
        }
    }
}
