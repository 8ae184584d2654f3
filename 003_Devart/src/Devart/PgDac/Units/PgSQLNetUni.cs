/*
 * Holds network buffer sizes: 65536 bytes for reading and 8192 for writing. Its static constructor
 * forces the listed units, PgErrorUni included, to initialize before the empty InitializeNet hook
 * runs.
 */
using Elrevia.Vcl;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.PgDac;
using static System.Runtime.CompilerServices.RuntimeHelpers;

namespace Devart.PgDac.Units
{
	
	public sealed class PgSQLNetUni
	{
		public const byte OffsetStackDelta = 25;
		public const uint ReadBufferSize = 65536;
		public const ushort WriteBufferSize = 8192;
		
		static PgSQLNetUni()
		{
			RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
			RunClassConstructor(typeof(Classes).TypeHandle);
			RunClassConstructor(typeof(SysUtils).TypeHandle);
			RunClassConstructor(typeof(CRTypes).TypeHandle);
			RunClassConstructor(typeof(CRVio).TypeHandle);
			RunClassConstructor(typeof(Math).TypeHandle);
			RunClassConstructor(typeof(MemUtils).TypeHandle);
			RunClassConstructor(typeof(PgErrorUni).TypeHandle);
			InitializeNet();
		}
		
		public static void InitializeNet()
		{
		}
	}
}
