using System;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace Elrevia.Vcl
{
	#pragma warning disable 1591
	#pragma warning disable 1572
	#pragma warning disable 1573
	#pragma warning disable 1591
	#pragma warning disable 1572
	#pragma warning disable 1570
	#pragma warning disable 1574
	#pragma warning disable 1587

	/// <summary>
	/// A class reference alias declared as a CLR type.
	/// Alias Declaration: TActionClientClass = class of TActionClient;
	/// </summary>
	[TClassRef(typeof(Elrevia.Vcl.TActionClient))]
	public class TActionClientClass : TAliasTypeBase
	{
		/// <summary>
		/// This returns the nested factory type, not TActionClient itself. The class the alias
		/// refers to is the one named in the TClassRef attribute.
		/// </summary>
		public Type GetOriginalType()
		{
			return typeof(Elrevia.Vcl.TActionClient.TActionClientFactory);
		}
	}

	/// <summary>
	/// A class reference alias declared as a CLR type.
	/// Declaration: TCustomizeActionToolBarClass = class of TCustomizeActionToolBar;
	/// </summary>
	[TClassRef(typeof(Elrevia.Vcl.TCustomizeActionToolBar))]
	public class TCustomizeActionToolBarClass : TAliasTypeBase
	{
		/// <summary>
		/// This returns the nested factory type rather than TCustomizeActionToolBar. The TClassRef
		/// attribute names the referenced class.
		/// </summary>
		public Type GetOriginalType()
		{
			return typeof(Elrevia.Vcl.TCustomizeActionToolBar.CustomizeActionToolBarFactory);
		}
	}

	#pragma warning restore 1591
	#pragma warning restore 1572
	#pragma warning restore 1573
	#pragma warning restore 1591
	#pragma warning restore 1572
	#pragma warning restore 1570
	#pragma warning restore 1574
	#pragma warning restore 1587
}
