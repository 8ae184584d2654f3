/*
 * Adjusts the UniDAC connect dialog for MySQL with one flag. SetProp stores FEmbedded when it
 * receives property 1030, and passes every other property to the base class. While FEmbedded is
 * true, the server, database and port checks all return false. The static constructor makes sure
 * the MySQLUniProvider unit is initialized before this type is used.
 */
using Elrevia.Delphi;

using Elrevia.Vcl;


namespace Devart.UniDac.MySQL {

	[TUnitNameAttribute("Devart.UniDac.MySQL.MySQLUniProvider")]
	public partial class TMyConnectDialogService : TConnectDialogService {

		/// <summary>
		/// False until SetProp receives property 1030, and ServerEnabled, DatabaseEnabled and
		/// PortEnabled all read it.
		/// </summary>
		internal bool FEmbedded;

		/// <summary>
		/// Returns true for property 1030 and otherwise returns whatever the base class returns.
		/// </summary>
		public override bool SetProp(int Prop, [System.Runtime.InteropServices.InAttribute(), Variant()] object Value) {
			bool SetPropRet = default;
			SetPropRet = true;
			switch (Prop) {
			case 1030:
				// Convert.ToBoolean turns null into false and accepts true or false values and
				// their strings. A string like yes throws a FormatException, so the flag keeps its
				// old value.
				FEmbedded = System.Convert.ToBoolean(Value);
				break;
			default:
				SetPropRet = base.SetProp(Prop, Value);
				break;
			}
			return SetPropRet;
		}

		public override bool ServerEnabled() {
			bool ServerEnabledRet = default;
			// Example: after SetProp(1030, true) this returns false, and after SetProp(1030,
			// false) it returns true.
			ServerEnabledRet = !FEmbedded;
			return ServerEnabledRet;
		}

		public override bool DatabaseEnabled() {
			bool DatabaseEnabledRet = default;
			DatabaseEnabledRet = !FEmbedded;
			return DatabaseEnabledRet;
		}

		public override bool PortEnabled() {
			bool PortEnabledRet = default;
			PortEnabledRet = !FEmbedded;
			return PortEnabledRet;
		}

		#region class TConnectDialogService
		static TMyConnectDialogService() {
			// Forces the MySQLUniProvider unit's class constructor before the first use of this
			// type.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.UniDac.MySQL.Units.MySQLUniProvider).TypeHandle);
		}
		#endregion

	}
}
