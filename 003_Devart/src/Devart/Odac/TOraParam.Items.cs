namespace Devart.Odac
{
	using System;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;
	using Elrevia.Vcl.Units;
	using Devart.Dac;

	public partial class TOraParam
	{
		/// <summary>
		/// The object held in item Index of the array, or null when the item holds no object or
		/// the parameter is not an array.
		/// </summary>
		internal TSharedObject GetItemAsObject(int Index)
		{
			if (!Variants.VarIsArray(FDataPtr))
				return null;
			return VariantHelper.get_Items(FDataPtr, new int[] { Index }) as TSharedObject;
		}

		/// <summary>
		/// The value of an item object as a variant: the text of a LOB, the date of a timestamp,
		/// the text of an interval, the number as a float. A NULL object gives Null.
		/// </summary>
		[return: Variant]
		private static object GetObjectValue(TSharedObject Obj)
		{
			if (GetObjectIsNull(Obj))
				return Variants.Null();
			if (Obj is TBlob)
				return ((TBlob)Obj).IsUnicode ? VariantHelper.op_Implicit(((TBlob)Obj).AsWideString) : VariantHelper.op_Implicit(((TBlob)Obj).AsString);
			if (Obj is OciDateTime)
				return VariantHelper.op_Implicit(((OciDateTime)Obj).AsDateTime);
			if (Obj is Interval2)
				return VariantHelper.op_Implicit(((Interval2)Obj).AsString);
			if (Obj is OraDataObject)
				return VariantHelper.op_Implicit(((OraDataObject)Obj).AsFloat);
			return Obj;
		}

		/// <summary>Stores a variant in an item object; Null or Unassigned make it NULL.</summary>
		private static void SetObjectValue(TSharedObject Obj, [In][Variant] object Value)
		{
			bool IsNullValue = Variants.VarIsNull(Value) || Variants.VarIsEmpty(Value);
			if (Obj is TBlob)
			{
				if (IsNullValue)
					((TBlob)Obj).Clear();
				else
					((TBlob)Obj).AsWideString = Variants.VarToWideStr(Value);
			}
			else if (Obj is OciDateTime)
			{
				if (IsNullValue)
					((OciDateTime)Obj).IsNull = true;
				else
					((OciDateTime)Obj).AsDateTime = Variants.VarToDateTime(Value);
			}
			else if (Obj is Interval2)
			{
				if (IsNullValue)
					((Interval2)Obj).IsNull = true;
				else
					((Interval2)Obj).AsString = Variants.VarToStr(Value);
			}
			else if (Obj is OraDataObject)
			{
				if (IsNullValue)
					((OraDataObject)Obj).IsNull = true;
				else if (Value is double || Value is float)
					((OraDataObject)Obj).AsFloat = Convert.ToDouble(Value);
				else
					((OraDataObject)Obj).AsString = Variants.VarToStr(Value);
			}
		}

		private static bool GetObjectIsNull(TSharedObject Obj)
		{
			if (Obj is TBlob)
				return ((TBlob)Obj).Size == 0;
			if (Obj is OciDateTime)
				return ((OciDateTime)Obj).IsNull;
			if (Obj is Interval2)
				return ((Interval2)Obj).IsNull;
			if (Obj is OraDataObject)
				return ((OraDataObject)Obj).IsNull;
			return false;
		}

		/// <summary>
		/// Item Index as a variant. A scalar parameter has only item 1, its Value; an index above
		/// Length first grows the parameter (CheckIndex).
		/// </summary>
		[return: Variant]
		internal object GetItemAsVariant(int Index)
		{
			CheckIndex(Index);
			if (Variants.VarIsArray(FDataPtr))
			{
				object Item = VariantHelper.get_Items(FDataPtr, new int[] { Index });
				TSharedObject Obj = Item as TSharedObject;
				if (Obj != null)
					return GetObjectValue(Obj);
				return Item;
			}
			return Value;
		}

		/// <summary>
		/// Stores Value in item Index: into the item's object for object types, otherwise into the
		/// array slot; a scalar parameter takes it as its Value. The descriptor bound to the
		/// parameter, if any, gets the same value.
		/// </summary>
		internal void SetItemAsVariant(int Index, [In][Variant] object Value)
		{
			CheckIndex(Index);
			if (Variants.VarIsArray(FDataPtr))
			{
				TSharedObject Obj = GetItemAsObject(Index);
				if (Obj != null && IsObjectDataType())
					SetObjectValue(Obj, Value);
				else
					VariantHelper.set_Items(FDataPtr, new int[] { Index }, Value);
			}
			else
				this.Value = Value;
			if (FParamDescRef != null)
				FParamDescRef.SetItemAsVariant(Index, Value);
		}

		/// <summary>
		/// True when item Index is NULL: an empty or Null slot, or an object whose value is NULL.
		/// </summary>
		internal bool GetItemIsNull(int Index)
		{
			CheckIndex(Index);
			if (Variants.VarIsArray(FDataPtr))
			{
				object Item = VariantHelper.get_Items(FDataPtr, new int[] { Index });
				TSharedObject Obj = Item as TSharedObject;
				if (Obj != null)
					return GetObjectIsNull(Obj);
				return Variants.VarIsNull(Item) || Variants.VarIsEmpty(Item);
			}
			return IsNull;
		}
	}
}
