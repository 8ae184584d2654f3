/*
 * Holds UniDAC's version constants and a few static helpers that find a provider by name through
 * UniProvider.UniProviders and report failures as database errors. The static constructor forces
 * the class constructors of its dependencies in a fixed order, so the provider registry exists
 * before any helper runs. It then registers Finalization for shutdown and calls the empty
 * InitializeUniDacUnits. GetServerList does the real work: it looks up the provider, calls
 * CheckProviderName to raise a descriptive error when the lookup fails, and drives a server
 * enumerator created from that provider's class.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Devart.UniDac.Units
{
    public sealed partial class Uni
    {
        public const string DACVersion = "8.1.6";
        public const string UniDACVersion = "4.1.6";
        /// <summary>
        /// Unlike the constants beside it, this is a mutable static field, so any code can switch
        /// it off at run time; it starts as true.
        /// </summary>
        public static bool EnableUniSQL = true;
        public const string DACProductName = "UniDAC";
        /// <summary>
        /// RunClassConstructor runs a type's static constructor at most once, so this list fixes
        /// the order: each unit named here is initialized before Finalization is registered and
        /// InitializeUniDacUnits runs.
        /// </summary>
        static Uni()
        {
            DefConnectDialogClassProc = null;
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRVio).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRConnectionPool).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            // UniProvider's static constructor fills UniProvider.UniProviders, which
            // CheckProviderName and GetServerList read.
            RuntimeHelpers.RunClassConstructor(typeof(UniProvider).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRFunctions).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UniConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(UniSQLMonitor).TypeHandle);
            Elrevia.Delphi.Units.System.Finalization(new Elrevia.Delphi._FinalizeHandler(Finalization));
            InitializeUniDacUnits();
        }

        /// <summary>
        /// This never returns normally. An empty name or a name with no provider description raises
        /// through DatabaseError, and any other name throws the not-registered error filled with
        /// that provider's description. Call it
        /// only after a provider lookup has failed.
        /// </summary>
        internal static void CheckProviderName(string ProviderName)
        {
            if (Elrevia.Delphi.Units.System.StrComp(ProviderName, "") == 0)
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(UniConsts), "Devart.UniDac.UniConsts:SProviderNotDefined"), null);
            if (Elrevia.Delphi.Units.System.StrComp(ProviderName, "") != 0)
            {
                TUniProviderDesc tmp1 = UniProvider.UniProviders.GetProviderDesc(ProviderName);
                if (tmp1 == null)
                    Elrevia.Vcl.Units.Db.DatabaseError("Invalid provider name: " + ProviderName, null);
                ClassReference tmp2 = Elrevia.Delphi.Units.System.GetClassReference(typeof(System.Exception).TypeHandle);
                // The three arguments fill the resource string's placeholders in this order:
                // provider name, unit name, component name.
                throw Elrevia.Vcl.ExceptionHelper.CreateFmt(tmp2, Elrevia.Delphi.Units.System.LoadResString(typeof(UniConsts), "Devart.UniDac.UniConsts:SProviderNotRegistered"), new object[] { tmp1.ProviderName, tmp1.ProviderUnitName, tmp1.ProviderComponentName });
            }
        }

        /// <summary>
        /// Never returns normally: an EDAError is wrapped in a new EUniError, and any other
        /// exception is thrown again as the same object.
        /// </summary>
        internal static void HandleInternalError(System.Exception E)
        {
            if (E is Devart.Dac.EDAError)
            {
                throw new EUniError(E as Devart.Dac.EDAError);
            }
            else
            {
                throw E;
            }
        }

        public static void GetServerList(string ProviderName, Elrevia.Vcl.TStrings List, [System.Runtime.InteropServices.DefaultParameterValue(null)] Elrevia.Vcl.TStrings SpecificOptions)
        {
            if (Elrevia.Delphi.Units.System.StrComp(ProviderName, "") == 0)
                Elrevia.Vcl.Units.Db.DatabaseError(Elrevia.Delphi.Units.System.LoadResString(typeof(UniConsts), "Devart.UniDac.UniConsts:SProviderNotDefined"), null);
            // Reached only with a nonempty name; a null result goes to CheckProviderName, which
            // always throws, so tmp1 is non-null from here on.
            TUniProvider tmp1 = UniProvider.UniProviders.GetProvider(ProviderName);
            if (tmp1 == null)
                CheckProviderName(ProviderName);
            // The enumerator's class comes from the provider itself, so each provider lists
            // servers in its own way.
            Devart.Dac.TCRServerEnumerator tmp2 = tmp1.GetServerEnumeratorClass().CreateInstance() as Devart.Dac.TCRServerEnumerator;
            try
            {
                if (SpecificOptions != null)
                    tmp1.SetObjectProps(tmp2, SpecificOptions, false);
                tmp2.GetServerList(List);
            }
            finally
            {
                // Runs even when applying options or listing throws, so the enumerator is released
                // on every path.
                tmp2.Free();
            }
        }

        /// <summary>
        /// Registered from the static constructor to run at shutdown; its body does nothing.
        /// </summary>
        public static void Finalization()
        {
            try
            {
            }
            finally
            {
            }
        }
        public static void InitializeUniDacUnits()
        {
        }
    }
}
