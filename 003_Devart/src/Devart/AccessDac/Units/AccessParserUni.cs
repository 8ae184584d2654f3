using System.Runtime.CompilerServices;

namespace Devart.AccessDac.Units {
	/// <summary>
	/// Unit of the Access SQL parser (TAccessParser); it holds no state of its own.
	/// </summary>
	public sealed class AccessParserUni {
		static AccessParserUni() {
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Classes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRTypes).TypeHandle);
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRParser).TypeHandle);
			Initialize();
		}

		public static void Initialize() {
		}
	}
}
