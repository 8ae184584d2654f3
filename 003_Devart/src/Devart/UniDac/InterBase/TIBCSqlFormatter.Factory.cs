/*
 * Singleton factory that creates TIBCSqlFormatter objects, with TUniSqlFormatter's
 * FormatterClassType singleton as its parent. The static constructor stores Instance before
 * running the formatter class's static initialization, and each CreateInstance call returns a
 * fresh formatter.
 */
namespace Devart.UniDac.InterBase
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;

[TUnitName("Devart.UniDac.InterBase.InterBaseUniProvider")]
public partial class TIBCSqlFormatter : TUniSqlFormatter
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class SqlFormatterFactory : TUniSqlFormatter.FormatterClassType{
		public static new SqlFormatterFactory Instance;
		public SqlFormatterFactory()
		{
			FInstanceTypeHandle = typeof(TIBCSqlFormatter).TypeHandle;
			FClassParent = TUniSqlFormatter.FormatterClassType.Instance;
		}

		static SqlFormatterFactory(){
			Instance = new TIBCSqlFormatter.SqlFormatterFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TIBCSqlFormatter).TypeHandle);
		}

		public override object CreateInstance(){
			return new TIBCSqlFormatter();
		}
	}
}
}
