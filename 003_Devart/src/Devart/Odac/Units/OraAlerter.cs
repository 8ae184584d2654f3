/*
 * Makes sure the units OraAlerter depends on are initialized before the class is used, then
 * exposes one call that sets up the utility window through OraClasses. The static constructor
 * forces each dependency's class constructor to run in a fixed order. AllocateAlerterWindow
 * forwards straight to OraClasses.AllocODACWnd. The nested AlerterTypeRefs only declares fields of
 * the alerter event types TEventType, TOnEventEvent and TOnTimeOutEvent.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using Devart.Dac.Units;
namespace Devart.Odac.Units
{
    public sealed class OraAlerter
    {
        /// <summary>
        /// RuntimeHelpers.RunClassConstructor runs a type's static constructor at most once, and a
        /// type that is already initialized is skipped. So this list brings the base, VCL,
        /// data-access and Oracle units up in this order before any OraAlerter static is touched.
        /// </summary>
        static OraAlerter()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SyncObjs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemData).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAAlerter).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Ora).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraClasses).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(OraConsts).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DAConsts).TypeHandle);
            // The utility window is not created here: it needs the Windows window manager, and the
            // alerters create it (AllocODACWnd) when the first one starts.
        }

        /// <summary>
        /// Does no work of its own; any rule about when or how often the window is created belongs
        /// to OraClasses.AllocODACWnd.
        /// </summary>
        public static void AllocateAlerterWindow()
        {
            OraClasses.AllocODACWnd();
        }

        private class AlerterTypeRefs
        {
            private TEventType TEventType;
            private TOnEventEvent TOnEventEvent;
            private TOnTimeOutEvent TOnTimeOutEvent;
        }
    }
}
