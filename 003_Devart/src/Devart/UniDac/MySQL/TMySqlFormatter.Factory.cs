/*
 * Keeps the shared factory for TMySqlFormatter, which returns a new formatter on each call. Its
 * parent link is the TUniSqlFormatter factory singleton.
 */
namespace Devart.UniDac.MySQL {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;
using Devart.UniDac;

[Elrevia.Delphi.TUnitName("Devart.UniDac.MySQL.MySQLUniProvider")]
public partial class TMySqlFormatter : Devart.UniDac.TUniSqlFormatter {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class SqlFormatterFactory : Devart.UniDac.TUniSqlFormatter.FormatterClassType {
		public static new SqlFormatterFactory Instance;
		public SqlFormatterFactory() {
			FInstanceTypeHandle = typeof(TMySqlFormatter).TypeHandle;
			// The parent link goes to the base formatter factory, so walking up the chain reaches
			// the general formatter class.
			FClassParent = Devart.UniDac.TUniSqlFormatter.FormatterClassType.Instance;
		}

		static SqlFormatterFactory() {
			Instance = new TMySqlFormatter.SqlFormatterFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TMySqlFormatter).TypeHandle);
		}

		/// <summary>
		/// Overrides the base method, so callers holding the base factory type get a
		/// TMySqlFormatter.
		/// </summary>
		public override System.Object CreateInstance()
		{
			System.Object ret = new TMySqlFormatter();
			return ret;}
	}
}

}
