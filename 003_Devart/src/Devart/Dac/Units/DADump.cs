/*
 * Its static constructor calls InitializeDump, an empty public method.
 */
namespace Devart.Dac.Units
{
	public sealed class DADump
	{
		static DADump()
		{
			InitializeDump();
		}
		public static void InitializeDump()
		{
		}
	}
}
