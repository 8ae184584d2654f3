// File: Devart/Dac/TCRLoaderColumnClass.cs
using System;
using Elrevia.Delphi;
namespace Devart.Dac
{
	[Elrevia.Delphi.TClassRefAttribute(typeof(TCRLoaderColumn))]
	public class TCRLoaderColumnClass : Elrevia.Delphi.TAliasTypeBase
	{
		public TCRLoaderColumnClass()
		{
		}

		/// <summary>
		/// This returns the nested LoaderColumnFactory type, the same type that TCRLoaderColumn's
		/// static class-level methods accept as Self.
		/// </summary>
		public System.Type GetOriginalType()
		{
			return typeof(Devart.Dac.TCRLoaderColumn.LoaderColumnFactory);
		}
	}
}
