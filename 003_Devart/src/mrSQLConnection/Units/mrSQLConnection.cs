/*
 * Initializes, in a fixed order, the units this connection depends on: the runtime, the VCL
 * windowing and form units, the SqlExpr and DBXpress data-access units, and the shared mr units.
 * Unlike mrORAConnection, it names no Devart unit directly. The static constructor then calls
 * InitializeSqlUnits, whose body is empty.
 */
using System.Runtime.CompilerServices;

namespace mrSQLConnection.Units
{
    public sealed class mrSQLConnection
    {
        /// <summary>
        /// RunClassConstructor runs a type's static constructor only on the first call and does
        /// nothing on later calls, so a unit already initialized by mrORAConnection or elsewhere is
        /// not run again.
        /// </summary>
        static mrSQLConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Variants).TypeHandle);
            // The graphics, controls, forms and button units are initialized even though this
            // class declares no user interface of its own.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.StdCtrls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlExpr).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConnection.Units.mrConnection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SqlConst).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.DBXpress).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
            // Runs after every dependency above is initialized; its body is empty, so it adds
            // nothing beyond marking the end of that sequence.
            InitializeSqlUnits();
        }


        public static void InitializeSqlUnits()
        {


        }

    }
}
