/*
 * Initializes, in listed order, the runtime units and the shared report units that the
 * table-correspondence unit depends on, then calls its own empty initialization hook; its nested
 * class keeps a single private static list field.
 */
using System;
using System.Runtime.CompilerServices;

namespace mrTableCorres.Units
{
    public sealed class mrTableCorres
    {
        static mrTableCorres()
        {
            Type[] requiredUnits = new Type[]
            {
                typeof(global::Elrevia.Delphi.Units.System),
                typeof(global::Elrevia.Vcl.Units.Classes),
                typeof(global::Elrevia.Vcl.Units.SysUtils),
                typeof(global::mrComponent.Units.mrComponent),
                typeof(global::mrCommun.Units.mrCommun),
                typeof(global::mrConstante.Units.mrConstante),
                typeof(global::mrProjet.Units.mrProjet),
                typeof(global::mrProjetData.Units.mrProjetData),
                typeof(global::mrResourceString.Units.mrResourceString)
            };
            foreach (Type unit in requiredUnits)
            {
                RuntimeHelpers.RunClassConstructor(unit.TypeHandle);
            }
            InitializeTableCorresUnits();
        }

        public static void InitializeTableCorresUnits()
        {
        }

        private static class TableCorresRegistry
        {
            /// <summary>
            /// Static field of the list type, reachable only from inside this nested class; it
            /// starts as null.
            /// </summary>
            private static TmrTableCorresList TmrTableCorresList;
        }
    }
}
