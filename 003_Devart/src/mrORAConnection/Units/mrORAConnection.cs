/*
 * Forces a fixed initialization order. Its static constructor runs the class constructors of the
 * runtime, VCL, Oracle-access and mr units it relies on, then calls InitializeOraUnits, whose body
 * is empty. No other state or members are defined.
 */
using System.Runtime.CompilerServices;

namespace mrORAConnection.Units
{
    public sealed class mrORAConnection
    {
        /// <summary>
        /// RunClassConstructor runs each static constructor at most once, so a unit already
        /// initialized elsewhere is skipped here and is not run again.
        /// </summary>
        static mrORAConnection()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Db).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.Ora).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraSmart).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrChamp.Units.mrChamp).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConnection.Units.mrConnection).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrModele.Units.mrModele).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrTable.Units.mrTable).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrChampBI.Units.mrChampBI).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrCommun.Units.mrCommun).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConnexion.Units.mrConnexion).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrConstante.Units.mrConstante).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrResourceString.Units.mrResourceString).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(mrComponent.Units.mrComponent).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemDS).TypeHandle);
            // Called only after every dependency above has been initialized.
            InitializeOraUnits();
        }


        public static void InitializeOraUnits()
        {


        }

    }
}
