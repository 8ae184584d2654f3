/*
 * Typed view over TDAList for transaction objects: the indexer reads a range-checked item and
 * casts it to TDATransaction, giving null for any other object, and the static constructor runs
 * the DBAccess unit's initialisation first.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Devart.Dac
{
	[TUnitName("Devart.Dac.DBAccess")]
	public partial class TDATransactions: TDAList
	{
		internal TDATransaction GetItems(int Index)
		{
			TDATransaction Result;
			Result = base[Index] as TDATransaction;
			return Result;
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TDATransaction this[int Index]
		{
			get
			{
				TDATransaction Result;
				Result = this.GetItems(Index);
				return Result;
			}
		}
			
		static TDATransactions()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.DBAccess).TypeHandle);
		}
		
	}
}
