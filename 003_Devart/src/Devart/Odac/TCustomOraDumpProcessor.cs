/*
 * Adds nothing to TDADumpProcessor except a static constructor that runs OraServicesUni's class
 * constructor before this type is first used.
 */
using System.Runtime.CompilerServices;


using Elrevia.Delphi;



using Devart.Dac;


namespace Devart.Odac
{
	public class TCustomOraDumpProcessor : TDADumpProcessor
	{


		static TCustomOraDumpProcessor()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Odac.Units.OraServicesUni).TypeHandle);
		}

		public TCustomOraDumpProcessor(TDADump Owner)
			: base(Owner)
		{
		}
	}
}
