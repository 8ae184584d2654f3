// File: Devart/Dac/TCRLoaderColumns.cs
using System;
using System.ComponentModel;
using Elrevia.Delphi;
namespace Devart.Dac
{
	[Elrevia.Delphi.TUnitNameAttribute("Devart.Dac.CRAccess")]
	public partial class TCRLoaderColumns : Elrevia.Vcl.TList
	{
		/// <summary>
		/// The cast uses as, so an item that is not a TCRLoaderColumn comes back as null instead of
		/// throwing.
		/// </summary>
		internal TCRLoaderColumn GetColumn(int Index)
		{
			TCRLoaderColumn _result;
			_result = base[Index] as TCRLoaderColumn;
			return _result;
		}

		internal void SetColumn(int Index, TCRLoaderColumn Value)
		{
			base[Index] = Value;
		}
		/// <summary>
		/// The list owns its columns: each one is freed before the entries are removed. References
		/// to them kept elsewhere must not be used after Clear.
		/// </summary>
		public override void Clear()
		{
			int _loop_1_to, _loop_1_counter;
			for (_loop_1_counter = 0, _loop_1_to = Count - 1; _loop_1_counter <= _loop_1_to; _loop_1_counter += 1)
			{
				this[_loop_1_counter].Free();
			}
			base.Clear();
		}
		/// <summary>
		/// Both names are upper-cased and compared ordinally, so the match ignores case. It returns
		/// the first matching index, or -1 when nothing matches or the list is empty. Example: with
		/// columns ID and Name, searching for name returns 1.
		/// </summary>
		public int GetColumnIndexByName(string Name)
		{
			int _result = -1;
			string UpperName = Elrevia.Vcl.Units.SysUtils.UpperCase(Name);
			int LastIndex = Count - 1;
			for (int I = 0; I <= LastIndex; I++)
			{
				if (System.String.CompareOrdinal(Elrevia.Vcl.Units.SysUtils.UpperCase(this[I].Name), UpperName) == 0)
				{
					_result = I;
					break;
				}
			}
			return _result;
		}
		/// <summary>
		/// This is the lenient lookup: an unknown name gives null.
		/// </summary>
		public TCRLoaderColumn FindColumnByName(string Name)
		{
			TCRLoaderColumn _result;
			int Index = GetColumnIndexByName(Name);
			if (Index != -1)
				_result = this[Index];
			else
				_result = null;
			return _result;
		}
		/// <summary>
		/// This is the strict counterpart of FindColumnByName: an unknown name throws an exception
		/// instead of returning null.
		/// </summary>
		public TCRLoaderColumn GetColumnByName(string Name)
		{
			TCRLoaderColumn _result;
			int Index = GetColumnIndexByName(Name);
			if (Index != -1)
				_result = this[Index];
			else
			    throw new System.Exception("Invalid column name");
			return _result;
		}

		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.BrowsableAttribute(false)]
		public TCRLoaderColumn this[int Index]
		{
			get
			{
				TCRLoaderColumn _result = GetColumn(Index);
				return _result;
			}
			set
			{
				SetColumn(Index, value);
			}
		}
		static TCRLoaderColumns()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Devart.Dac.Units.CRAccess).TypeHandle);
		}

		public TCRLoaderColumns()
		{
		}
	}
}
