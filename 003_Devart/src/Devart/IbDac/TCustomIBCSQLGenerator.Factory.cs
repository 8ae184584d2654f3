/*
 * Singleton factory creating TCustomIBCSQLGenerator objects for a TDADataSetService owner. Its
 * constructor links it to the base SQL generator factory's singleton, and its static constructor
 * sets Instance before running the generator class's static initialization.
 */
namespace Devart.IbDac
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Elrevia.Delphi;
    using Devart.Dac;

[TUnitName("Devart.IbDac.IBCServicesUni")]
public partial class TCustomIBCSQLGenerator : TDASQLGenerator
{
	[CLSCompliant(false)]
	[ComVisible(false)]
	public partial class SqlGeneratorFactory : TDASQLGenerator.DASQLGeneratorFactory{
		public static new SqlGeneratorFactory Instance;
		public SqlGeneratorFactory()
		{
			FInstanceTypeHandle = typeof(TCustomIBCSQLGenerator).TypeHandle;
			FClassParent = TDASQLGenerator.DASQLGeneratorFactory.Instance;
		}

		static SqlGeneratorFactory(){
			Instance = new TCustomIBCSQLGenerator.SqlGeneratorFactory();
			RuntimeHelpers.RunClassConstructor(typeof(TCustomIBCSQLGenerator).TypeHandle);
		}

		/// <summary>
		/// Each call builds a fresh generator; only the factory itself is shared.
		/// </summary>
		public override object CreateInstance(TDADataSetService AOwner){
			return new TCustomIBCSQLGenerator(AOwner);
		}
	}
}
}
