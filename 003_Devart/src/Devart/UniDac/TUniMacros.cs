/*
 * Holds a connection's macros and lets the owning TUniConnection know when any macro item changes.
 * Item updates call NotifyOwner, which sets the connection's changed flag and increments its
 * version only when no BeginUpdate is pending and the owner is a TUniConnection. FindMacro scans
 * the items linearly by case-insensitive name and returns null when none matches. MacroByName
 * instead adds an empty macro with that name when none exists.
 */
using Elrevia.Delphi;
namespace Devart.UniDac
{
	[global::Elrevia.Delphi.TUnitNameAttribute("Devart.UniDac.Uni")]
	public partial class TUniMacros : global::Elrevia.Vcl.TOwnedCollection
	{
		internal TUniMacro GetItem(int Index)
		{
			TUniMacro @__result = base[Index] as TUniMacro;
			return @__result;
		}
		internal void SetItem(int Index, TUniMacro Value)
		{
			base.SetItem(Index, Value);
		}
		internal void NotifyOwner()
		{
			if (base.UpdateCount == 0 && Owner() is TUniConnection)
			{
				(Owner() as TUniConnection).FMacrosChanged = true;
				(Owner() as TUniConnection).FMacrosVersion++;
			}
		}
		protected internal override void Update(Elrevia.Vcl.TCollectionItem Item)
		{
			base.Update(Item);
			NotifyOwner();
		}
		public TUniMacros(global::System.MarshalByRefObject Owner) : base(Owner, TUniMacro.UniMacroFactory.Instance)
		{
		}
		/// <summary>
		/// Always adds a new item, even when a macro with the same name already exists.
		/// </summary>
		public void Add(string Name, string Value, string Condition = "")
		{
			global::Devart.UniDac.TUniMacro Nm = this.Add() as TUniMacro;
			Nm.Name = Name;
			Nm.Value = Value;
			Nm.Condition = Condition;
		}
		public TUniMacro FindMacro(string Name)
		{
			TUniMacro @__result;
			for (int I = 0; I <= Count - 1; I++)
			{
				@__result = this[I];
				if (Devart.Dac.Units.CRFunctions._SameText(@__result.Name, Name))
					return @__result;
			}
			return null;
		}
		public TUniMacro MacroByName(string Name)
		{
			TUniMacro Result = FindMacro(Name);
			if (Result == null)
			{
				Result = this.Add() as TUniMacro;
				Result.Name = Name;
			}
			return Result;
		}
		[global::System.Runtime.CompilerServices.IndexerName("Items")]
		[global::System.ComponentModel.Browsable(false)]
		public TUniMacro this[int Index]
		{
			get
			{
				return GetItem(Index);
			}
			set
			{
				SetItem(Index, value);
			}
		}
	}
}
