// File: Devart/Dac/TCRLoaderClass.cs
using System;
using Elrevia.Delphi;
namespace Devart.Dac
{
	[Elrevia.Delphi.TClassRefAttribute(typeof(TCRLoader))]
	public class TCRLoaderClass : Elrevia.Delphi.TAliasTypeBase
	{
		public TCRLoaderClass()
		{
		}

		/// <summary>
		/// This maps the class-reference alias to TCRLoader's nested LoaderClassFactory type rather
		/// than to TCRLoader itself.
		/// </summary>
		public System.Type GetOriginalType()
		{
			return typeof(Devart.Dac.TCRLoader.LoaderClassFactory);
		}
	}
}
