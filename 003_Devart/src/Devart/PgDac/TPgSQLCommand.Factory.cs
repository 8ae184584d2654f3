/*
 * Holds the shared factory for TPgSQLCommand. Besides building commands, it tells callers which
 * SQL info factory and which parser factory the commands use: the shared TPgSQLInfo factory and
 * the shared TPgParser factory. Its parent link is the TCRCommand factory.
 */
namespace Devart.PgDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.PgDac.PgClassesUni")]
public partial class TPgSQLCommand : Devart.Dac.TCRCommand {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class CommandFactory : Devart.Dac.TCRCommand.CommandFactory {
		public static new CommandFactory Instance;
		public CommandFactory() {
			FInstanceTypeHandle = typeof(TPgSQLCommand).TypeHandle;
			FClassParent = Devart.Dac.TCRCommand.CommandFactory.Instance;
		}

		static CommandFactory() {
			Instance = new TPgSQLCommand.CommandFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TPgSQLCommand).TypeHandle);
		}

		public override System.Object CreateInstance()
		{
			System.Object ret = new TPgSQLCommand();
			return ret;}

		/// <summary>
		/// Returns the shared TPgSQLInfo factory object, not a new one.
		/// </summary>
		public override Devart.Dac.TSQLInfo.SqlInfoClass GetSQLInfoClass()
		{
			Devart.Dac.TSQLInfo.SqlInfoClass ret = TPgSQLInfo.PgSQLInfoFactory.Instance;
			return ret;}

		/// <summary>
		/// Returns the TPgParser factory, whose overloads can build a parser from text, from a
		/// stream, or with no input.
		/// </summary>
		public override Devart.Dac.TSQLParser.SqlParserClass GetParserClass()
		{
			Devart.Dac.TSQLParser.SqlParserClass ret = TPgParser.ParserFactory.Instance;
			return ret;}
	}
}

}
