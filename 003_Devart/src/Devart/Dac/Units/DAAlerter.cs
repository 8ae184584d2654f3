/*
 * Its static constructor calls InitializeAlerter, an empty public method.
 */
namespace Devart.Dac.Units
{
	public sealed class DAAlerter
	{
		static DAAlerter()
		{
			InitializeAlerter();
		}
		public static void InitializeAlerter()
		{
		}
	}
}
