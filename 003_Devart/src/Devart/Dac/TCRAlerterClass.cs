// File: Devart/Dac/TCRAlerterClass.cs
using System;
using Elrevia.Delphi;
namespace Devart.Dac
{
	[Elrevia.Delphi.TClassRefAttribute(typeof(TCRAlerter))]
	public class TCRAlerterClass : Elrevia.Delphi.TAliasTypeBase
	{
		public TCRAlerterClass()
		{
		}

		/// <summary>
		/// This maps the class-reference alias to the alerter's nested AlerterFactory type, which
		/// the static class-level methods take as Self.
		/// </summary>
		public System.Type GetOriginalType()
		{
			return typeof(Devart.Dac.TCRAlerter.AlerterFactory);
		}
	}
}
