/*
 * Only forces the static constructors of System, MyParserUni and MyClassesUni to run, then calls
 * its own Initialize, which does nothing.
 */
using System.Runtime.CompilerServices;

namespace Devart.MyDac.Units
{
    /// <summary>Script processing (DELIMITER handling) for MySQL scripts.</summary>
    public sealed class MyScriptProcessorUni
    {
        static MyScriptProcessorUni()
        {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MyParserUni).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(MyClassesUni).TypeHandle);
            Initialize();
        }

        public static void Initialize()
        {
        }
    }
}
