/*
 * Keeps one shared list in static fields, builds it when the type is first used and hands its
 * release to the runtime's finalization chain. The static constructor first forces the
 * initializers of the units it relies on, then registers Finalization and then creates the list,
 * so mrMasqueList is set before any caller can read it.
 */
namespace mrMasque.Units
{	
    public sealed class mrMasque
    {
        public static TmrMasqueList mrMasqueList;
        
        /// <summary>
        /// Not assigned anywhere in this class, so it stays null until other code sets it.
        /// </summary>
        public static string mrMasque_DecimalSeparator;
        
        public static bool mrMasque_IsMasqueAffichageCharged;
    
        /// <summary>
        /// Runs through the AddFinalization registration made in the static constructor and calls
        /// Liberer on whatever list the field holds at that moment.
        /// </summary>
        public static void Finalization()
        {
            try
            {
                mrMasqueList.Liberer();
            }
            finally
            {
            
            }
        }
        
        /// <summary>
        /// Each call stores a new list in the shared field and replaces whatever it held before.
        /// </summary>
        public static void CreateMasqueList()
        {
            mrMasqueList = new TmrMasqueList();
        }
        
        static mrMasque()
        {
            mrMasque_IsMasqueAffichageCharged = false;
            // RunClassConstructor runs a type's static constructor only if it has not run yet, so
            // these units are ready, in this order, before this class sets itself up.
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrRangeWeb.Units.mrRangeWeb).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Registry).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrProjet.Units.mrProjet).TypeHandle);
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            Elrevia.Delphi.Units.System.AddFinalization(Finalization);
            CreateMasqueList();
        }
        

        private static class MasqueHolder
        {
            private static TmrMasque TmrMasque;
            
            private static TmrMasqueList TmrMasqueList;

        }
    }
}
