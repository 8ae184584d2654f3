/*
 * Statement-type codes, plus a static constructor calling the empty InitializeScript.
 */
namespace Devart.Dac.Units
{
	public sealed class DAScript
	{
		public const byte ST_UNKNOWN = (byte)0;
		public const byte ST_DELIMETER = (byte)1;
		public const byte ST_COMMENT = (byte)2;
		/// <summary>
		/// Sets only the ushort top bit, unlike the byte codes.
		/// </summary>
		public const ushort ST_SPECIFIC_SQL = (ushort)0x8000;
		static DAScript()
		{
			InitializeScript();
		}
		public static void InitializeScript()
		{
		}
	}
}
