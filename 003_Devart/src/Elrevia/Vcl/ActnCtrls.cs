using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	#pragma warning disable 1591

	namespace Units
	{
		/// <summary>
		/// This class represents the Elrevia.Vcl.ActnCtrls.pas file
		/// </summary>
		public class ActnCtrls
		{
		}
	}

	#pragma warning restore 1591
}
