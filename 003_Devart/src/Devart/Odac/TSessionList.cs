/*
 * Provides thread-safe read access to TOraSession objects held in a TThreadList. Count and the
 * indexer each lock the list, read one value and unlock in a finally block. Each read is
 * consistent on its own, but a count and a later item read take separate locks, so the list can
 * change between them.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Devart.Odac.Units;
using Elrevia.Vcl;

namespace Devart.Odac
{
	[Elrevia.Delphi.TUnitName("Devart.Odac.Ora")]
	public class TSessionList : TThreadList
	{
		
		[System.ComponentModel.Browsable(false)]
		public int Count
		{
			get
			{
				int Result = default;
				Result = GetCount();
				return Result;
			}
		}
		
		internal int GetCount()
		{
			int Result = default;
			Elrevia.Vcl.TList L = base.LockList();
			try
			{
				Result = L.Count;
			}
			finally
			{
				base.UnlockList();
			}
			return Result;
		}
		
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TOraSession this[int i]
		{
			get
			{
				TOraSession Result = default;
				Result = GetSession(i);
				return Result;
			}
		}
		
		internal TOraSession GetSession(int i)
		{
			TOraSession Result = default;
			Elrevia.Vcl.TList L = base.LockList();
			try
			{
				// An item that is not a TOraSession comes back as null.
				Result = L.get_Items(i) as Devart.Odac.TOraSession;
			}
			finally
			{
				base.UnlockList();
			}
			return Result;
		}
		
		public TSessionList() : base()
		{
		}
	}
}
