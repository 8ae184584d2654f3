/*
 * Forces the class constructors of the listed dependency units to run before finishing its own
 * static setup, which ends with a call to Placeholder, an empty method.
 */
using System.Runtime.CompilerServices;
using Elrevia.Delphi; 
using Elrevia.Vcl; 

namespace Elrevia.Vcl.Units
{
    public sealed class ShadowWnd /* UNIT */
    {
        /// <summary>
        /// Each listed unit's static constructor runs at most once, so a unit that is already
        /// initialized is skipped.
        /// </summary>
        static ShadowWnd()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Classes).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Controls).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Forms).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Graphics).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Contnrs).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(GraphUtil).TypeHandle);
            Placeholder();
        } //SubInitialization


        public static void Placeholder()
        {
        }  /*UNIT initialization*/

        /// <summary>
        /// Holds one private static field for each of the two listed types, named after the type
        /// and null at start.
        /// </summary>
        static class ShadowTypeAnchors
        {

            private static TControlSide TControlSide;
            private static TShadowWindow TShadowWindow;


        } //ShadowTypeAnchors
    } //ShadowWnd
} //Elrevia.Vcl.Units
