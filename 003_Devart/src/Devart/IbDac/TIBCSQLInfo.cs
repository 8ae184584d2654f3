/*
 * Defines an SQL-info class whose IdentCase always reports upper case, plus a nested metaclass
 * descriptor that builds it from a parser class. The descriptor's static constructor sets Instance
 * first, then forces TIBCSQLInfo's static constructor, which forces IBCClassesUni's, so touching
 * the descriptor initializes the whole chain.
 */
using Elrevia.Delphi;
using Devart.Dac;
using Devart.IbDac.Units;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Devart.IbDac
{
	[TUnitName("Devart.IbDac.IBCClassesUni")]
	public class TIBCSQLInfo : TSQLInfo
	{
		[ComVisible(false), CLSCompliant(false)]
		public class SqlInfoDescriptor : TSQLInfo.SqlInfoClass
		{
			/// <summary>
			/// Hides the base metaclass's Instance, so code reaching Instance through the base type
			/// gets the base singleton, not this one.
			/// </summary>
			public static new SqlInfoDescriptor Instance;

			static SqlInfoDescriptor()
			{
				Instance = new SqlInfoDescriptor();
				RuntimeHelpers.RunClassConstructor(typeof(TIBCSQLInfo).TypeHandle);
			}
			
			public SqlInfoDescriptor()
			{
				FInstanceTypeHandle = typeof(TIBCSQLInfo).TypeHandle;
				FClassParent = TSQLInfo.SqlInfoClass.Instance;
			}
			
			public override object CreateInstance(TSQLParser.SqlParserClass ParserClass)
			{
				object result = new TIBCSQLInfo(ParserClass);
				return result;
			}
		}

		public override TIdentCase IdentCase()
		{
			TIdentCase result = TIdentCase.icUpper;
			return result;
		}
		
		static TIBCSQLInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(IBCClassesUni).TypeHandle);
		}

		public TIBCSQLInfo(TSQLParser.SqlParserClass ParserClass) : base(ParserClass)
		{
		}
	}
}
