/*
 * Has a static constructor that runs the empty InitializeScriptProcessor on first use, plus a
 * private nested class with one TMSScriptProcessor field.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Devart.Sdac.Units
{
	public sealed class MSScriptProcessorUni
	{
		static MSScriptProcessorUni()
		{
			InitializeScriptProcessor();
		}

		public static void InitializeScriptProcessor()
		{
		}

		private static class ScriptProcessorRefs
		{
			private static TMSScriptProcessor TMSScriptProcessor;

		}
	}
}
