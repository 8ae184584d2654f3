/*
 * Holds the shared factory that builds TCustomMySQLGenerator objects from a TDADataSetService
 * owner. Its parent link is the DASQLGeneratorFactory singleton.
 */
namespace Devart.MyDac {
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.InteropServices;

[Elrevia.Delphi.TUnitName("Devart.MyDac.MyServicesUni")]
public partial class TCustomMySQLGenerator : Devart.Dac.TDASQLGenerator {

	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public new partial class SqlGeneratorFactory : Devart.Dac.TDASQLGenerator.DASQLGeneratorFactory {
		public static new SqlGeneratorFactory Instance;
		public SqlGeneratorFactory() {
			FInstanceTypeHandle = typeof(TCustomMySQLGenerator).TypeHandle;
			// Reading the base factory's Instance first runs that factory's static constructor, so
			// the parent link is filled in here.
			FClassParent = Devart.Dac.TDASQLGenerator.DASQLGeneratorFactory.Instance;
		}

		static SqlGeneratorFactory() {
			Instance = new TCustomMySQLGenerator.SqlGeneratorFactory();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TCustomMySQLGenerator).TypeHandle);
		}

		/// <summary>
		/// The parameter is a TDADataSetService, so this overload replaces the base factory's
		/// owner-taking CreateInstance.
		/// </summary>
		public override System.Object CreateInstance(Devart.Dac.TDADataSetService AOwner)
		{
			System.Object ret = new TCustomMySQLGenerator(AOwner);
			return ret;}
	}
}

}
