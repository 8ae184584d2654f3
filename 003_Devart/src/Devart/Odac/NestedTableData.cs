/*
 * Presents the items of a nested table as an in-memory record set that is read forward and fetched
 * on demand. Opening resets the end-of-data flag and the row counter. GetNextRecord walks the
 * linked item list and calls Fetch whenever the list runs out. Each record gets four extra
 * indicator bytes, and InitFields sets FIndexOfs to the last four bytes of the record. Fields of
 * data type 15 or 16 hold handles to objects: these are released when records are freed and
 * assigned when records are copied.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Devart.Dac;
using Devart.Dac.Units;
using Devart.Odac.Units;
namespace Devart.Odac {
/// <summary>Implements access to NestTable data.</summary>
[TUnitName("Devart.Odac.OraObjectsUni")]
public partial class NestedTableData : TMemData
{
		internal TOraNestTable FTable;
		internal ushort FIndexOfs;
		internal bool FIncludeObjectField;
		protected internal int LastIndex;

		protected internal override void InternalPrepare()
{
}

		protected internal override void InternalOpen([System.Runtime.InteropServices.DefaultParameterValue(false)]bool DisableInitFields)
{
	base.InternalOpen(DisableInitFields);
	FEOF = false;
	// A value of -1 means no rows are known yet, so GetRecordCount returns 0.
	LastIndex = -1;
	if (!DisableInitFields)
		InitFields();
}

		protected internal override ushort GetIndicatorSize()
{
	// Reserves four bytes beyond the base indicator area; for example, a base size of 10 gives 14.
	ushort Result = (ushort)(base.GetIndicatorSize() + 4U);
	return Result;
}

		protected internal override void InternalUpdate(IntPtr RecBuf)
{
}

		protected internal override int GetRecordCount()
{
	int Result;
	Result = LastIndex + 1;
	return Result;
}

		public NestedTableData() : base()
{
	FRequireEmptyStrToNull = true;
}

		public override void Reopen()
{
	// Frees and rebuilds the data before opening with field initialization enabled.
	FreeData();
	InitData();
	InternalOpen(false);
}

		public override void InitFields()
{
	base.InitFields();
	// For example, a RecordSize of 40 gives FIndexOfs 36.
	FIndexOfs = (ushort)(RecordSize - 4);
}

		private static void SyncCurrentItem()
{
}

		public override void GetNextRecord(IntPtr RecBuf)
{
	bool res;
	PItemHeader item;
	if (!Eof)
	{
		if (Bof)
		{
			// When no items are loaded yet, one fetch decides whether any data exists, and a
			// failed fetch marks end of data.
			if ((IntPtr)FirstItem == IntPtr.Zero)
			{
				res = Fetch(false);
				if (res)
					FBOF = false;
				else
					FEOF = true;
			}
			else
			{
				FBOF = false;
			}
			CurrentItem = FirstItem;
			SyncCurrentItem();
			if ((IntPtr)CurrentItem == IntPtr.Zero)
				FEOF = true;
			else
				GetRecord(RecBuf);
		}
		else
		{
			// Keeps the old item because CurrentItem becomes null at the end of the list; after a
			// successful fetch, the new items are reached through item.Next.
			item = CurrentItem;
			CurrentItem = CurrentItem.Next;
			SyncCurrentItem();
			if ((IntPtr)CurrentItem == IntPtr.Zero)
			{
				res = Fetch(false);
				if (res)
				{
					CurrentItem = item.Next;
					GetRecord(RecBuf);
				}
				else
				{
					FEOF = true;
				}
			}
			else
			{
				GetRecord(RecBuf);
			}
		}
	}
}

		public override void FreeComplexFields(IntPtr RecBuf, bool WithBlob)
{
	int I;
	IntPtr Buf;
	for (I = 0; I < FieldCount; I++)
		if (!(Fields[I].HasParent()) && (!((Elrevia.Delphi.Units.System.GetClassReference(this) as FieldTypeHelper).IsBlobFieldType(Fields[I].DataType)) || WithBlob))
			switch (Fields[I].DataType)
			{
				// These types store a handle in the record, and its target is released before the
				// base class frees the rest.
				case 15:
				case 16:
					Buf = Marshal.ReadIntPtr(MemUtils.PtrOffset(RecBuf, Fields[I].Offset));
                    (MemUtils.GetGCHandleTarget(Buf) as TSharedObject).Release();
					break;
			}
	base.FreeComplexFields(RecBuf, WithBlob);
}

		public override void CopyComplexFields(IntPtr Source, IntPtr Dest, bool WithBlob)
{
	int I;
	TOraObject val, val2;
	IntPtr SourceBuf;
	IntPtr DestBuf;
	// The destination keeps its own object and receives the source's contents through Assign.
	base.CopyComplexFields(Source, Dest, WithBlob);
	for (I = 0; I < FieldCount; I++)
		if (!(Fields[I].HasParent()) && (!((Elrevia.Delphi.Units.System.GetClassReference(this) as FieldTypeHelper).IsBlobFieldType(Fields[I].DataType)) || WithBlob))
		{
			SourceBuf = Marshal.ReadIntPtr(MemUtils.PtrOffset(Source, Fields[I].Offset));
			DestBuf = Marshal.ReadIntPtr(MemUtils.PtrOffset(Dest, Fields[I].Offset));
			switch (Fields[I].DataType)
			{
				case 15:
				case 16:
					val = MemUtils.GetGCHandleTarget(SourceBuf) as TOraObject;
					val2 = MemUtils.GetGCHandleTarget(DestBuf) as TOraObject;
					val2.Assign(val);
					break;
			}
		}
}

[Browsable(false)]
public TOraNestTable Table
{
	get
	{
		return FTable;
	}
	set
	{
		SetTable(value);
	}
}

[Browsable(false)]
public bool IncludeObjectField
{
	get
	{
		return FIncludeObjectField;
	}
	set
	{
		FIncludeObjectField = value;
	}
}

		static NestedTableData()
{
	// Forces the OraObjectsUni static constructor to run before this type is used.
	RuntimeHelpers.RunClassConstructor(typeof (OraObjectsUni).TypeHandle);
}
}
}
