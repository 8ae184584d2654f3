/*
 * Growable array list of objects: FList holds the items, FCount how many are in use and FCapacity
 * the array length. Add appends and calls Grow when full, Delete shifts later items left, and Get,
 * Put and Delete check indexes against FCount through TList.Error. Every capacity change goes
 * through SetCapacity, which reallocates and copies; Clear drops both the count and the array, and
 * Dispose calls Clear once.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;


namespace Devart.Dac
{
	[TUnitName("Devart.Dac.MemUtils")]
	public partial class TDAList: System.IDisposable
	{
		/// <summary>
		/// Backing array; slots at and beyond FCount are not part of the list. Sort passes it by
		/// reference to QuickSort.
		/// </summary>
		public object[] FList = null;

		/// <summary>
		/// Number of slots in use; SetCapacity rejects any capacity below it.
		/// </summary>
		public int FCount = 0;

		public int FCapacity = 0;

		protected internal bool Disposed_ = false;

		protected internal object Get(int Index)
		{
			object Result;
			// Valid indexes are 0 to FCount-1; any other index goes to the list-index error.
			if ((Index < 0) || (Index >= FCount))
				TList.Error(TList.ListClassRef.Instance, Elrevia.Delphi.Units.System.LoadResourceString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			Result = FList[Index];
			return Result;
		}

		protected internal virtual void Grow()
		{
			int Delta;
			// Step size grows with the list: 0 to 8 adds 4, 9 to 64 adds 16, above 64 adds a
			// quarter. For example 10 becomes 26, then 42, 58 and 74, and 74 becomes 92 because
			// 74/4 is 18.
			if (FCapacity > 64)
				Delta = FCapacity / 4;
			else
				if (FCapacity > 8)
				Delta = 16;
			else
				Delta = 4;
			SetCapacity(FCapacity + Delta);
		}

		protected internal void Put(int Index, object Item)
		{
			if ((Index < 0) || (Index >= FCount))
				TList.Error(TList.ListClassRef.Instance, Elrevia.Delphi.Units.System.LoadResourceString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			FList[Index] = Item;
		}

		protected internal void SetCapacity(int NewCapacity)
		{
			// The new size may not drop below the used count or exceed the fixed upper bound; both
			// raise the capacity error.
			if ((NewCapacity < FCount) || (NewCapacity > 134217727))
				TList.Error(TList.ListClassRef.Instance, Elrevia.Delphi.Units.System.LoadResourceString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListCapacityError"), NewCapacity);
			if (NewCapacity != FCapacity)
			{
				TDAList list = this;
				object[] OldList = list.FList;
				int length = NewCapacity;
				// A negative size allocates an empty array.
				if (NewCapacity < 0)
					length = 0;
				object[] allocated = new object[length];
				object[] NewList = allocated;
				if ((NewCapacity > 0) && (OldList != null))
				{
					// Copies no more than the new capacity, so shrinking keeps the first
					// NewCapacity slots.
					int copyCount = (OldList.Length);
					if (copyCount > NewCapacity)
						copyCount = NewCapacity;
					if (copyCount > 0)
						System.Array.Copy(OldList, NewList, copyCount);
				}
				list.FList = allocated;
				FCapacity = NewCapacity;
			}
		}

		public TDAList()
		{
			// Starts with room for 10 items, so the first Grow happens on the 11th Add.
			SetCapacity(10);
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Clear();
				Disposed_ = true;
			}
		}

		public int Add(object Item)
		{
			int Result;
			Result = FCount;
			// Grows only when every slot is used; the return value is the index the item was
			// stored at.
			if (Result == FCapacity)
				Grow();
			FList[Result] = Item;
			FCount++;
			return Result;
		}

		public virtual void Clear()
		{
			FCount = 0;
			// Releases the array rather than only resetting the count, so the next Add grows from
			// 0 to 4.
			SetCapacity(0);
		}

		public void Delete(int Index)
		{
			if ((Index < 0) || (Index >= FCount))
				TList.Error(TList.ListClassRef.Instance, Elrevia.Delphi.Units.System.LoadResourceString(typeof(RTLConsts), "Elrevia.Vcl.RTLConsts:SListIndexError"), Index);
			// Shifts the items after Index one place left: with 5 items, deleting index 1 copies
			// the 3 items at 2..4 down to 1..3 and leaves 4 items.
			FCount--;
			if (Index < FCount)
				System.Array.Copy(FList, Index + 1, FList, Index, FCount - Index);
		}

		public int IndexOf(object Item)
		{
			int Result;
			Result = 0;
			// Compares with Object.Equals, so an overridden Equals decides matches and a null item
			// matches the first null slot; the result is the first match or -1.
			while ((Result < FCount) && (!Object.Equals(FList[Result], Item)))
				Result++;
			if (Result == FCount)
				Result = -1;
			return Result;
		}

		public object Last()
		{
			object Result;
			// On an empty list this asks for index -1, which takes the index-error path.
			Result = Get(FCount - 1);
			return Result;
		}

		public int Remove(object Item)
		{
			int Result;
			// Removes only the first match and returns its former index, or -1 when nothing
			// matched.
			Result = IndexOf(Item);
			if (Result >= 0)
				Delete(Result);
			return Result;
		}

		public void Sort(TListSortCompare Compare)
		{
			// Sorts only the used range 0..Count-1; an empty list is left untouched.
			if ((FList != null) && (Count > 0))
				Devart.Dac.Units.MemUtils.QuickSort(ref FList, 0, Count - 1, Compare);
		}

		[System.ComponentModel.Browsable(false)]
		public int Capacity
		{
			get
			{
				int Result;
				Result = FCapacity;
				return Result;
			}
			set
			{
				SetCapacity(value);
			}
		}
		[System.ComponentModel.Browsable(false)]
		public int Count
		{
			get
			{
				int Result;
				Result = FCount;
				return Result;
			}
		}
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public object this[int Index]
		{
			get
			{
				object Result;
				Result = this.Get(Index);
				return Result;
			}
			set
			{
				this.Put(Index, value);
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static string ClassName(ListFactory Self)
		{
			return TObjectHelper.ClassName(Self);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static bool ClassNameIs(ListFactory Self, [In]string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(ListFactory Self)
		{
			return TObjectHelper.ClassParent(Self);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static Type ClassInfo(ListFactory Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static bool InheritsFrom(ListFactory Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static System.Reflection.MemberInfo MethodAddress(ListFactory Self, [In]string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}

		[TMethod(TMethodKind.mkClassFunction)]
		public static string MethodName(ListFactory Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In]string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Makes the MemUtils unit class initialise before the list type is used.
		/// </summary>
		static TDAList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.MemUtils).TypeHandle);
		}
		
	}
}
