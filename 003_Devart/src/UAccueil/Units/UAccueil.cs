/*
 * Makes sure the static constructors of the runtime, VCL and project units this unit relies on
 * have run, in a fixed order, before its own empty Initialize is called. It also exposes one
 * public static TfAccueil field, which has no initializer and so starts as null.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using mrConstante;
using mrProjet;
using mrResourceString;

namespace UAccueil.Units
{
    public sealed class UAccueil
    {
        public static TfAccueil fAccueil;

        static UAccueil()
        {
            // RunClassConstructor does nothing for a type that is already initialized. mrProjet,
            // requested below, requests this class again from its own static constructor, and a
            // recursive request on the same thread returns at once instead of waiting.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StrUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }

        private class AccueilHolder
        {
            private TfAccueil TfAccueil;
        }
    }
}
