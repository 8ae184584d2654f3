using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mrInstantane
{
	/// <summary>
	/// A pair of objects kept by a snapshot, for example a field and the source it pointed to.
	/// </summary>
	[TUnitName("mrInstantane")]
	public class TmrUpplet
	{
		private object FValeur1;
		private object FValeur2;

		static TmrUpplet()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrInstantane.Units.mrInstantane).TypeHandle);
		}

		public TmrUpplet(object aValeur1, object aValeur2)
		{
			FValeur1 = aValeur1;
			FValeur2 = aValeur2;
		}

		/// <summary>
		/// Frees only the pair; the two objects it refers to stay alive.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[Browsable(false)]
		public object Valeur1
		{
			get { return FValeur1; }
		}

		[Browsable(false)]
		public object Valeur2
		{
			get { return FValeur2; }
		}
	}

	/// <summary>
	/// The pairs of a snapshot; the list does not own them, TmrInstantane.Liberer frees them.
	/// </summary>
	[TUnitName("mrInstantane")]
	public class TmrUppletList : TList
	{
		static TmrUppletList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrInstantane.Units.mrInstantane).TypeHandle);
		}

		[IndexerName("Items")]
		[Browsable(false)]
		public new TmrUpplet this[int Index]
		{
			get { return (TmrUpplet)base[Index]; }
		}
	}
}
