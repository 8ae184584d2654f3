/*
 * List of TmrTable items, TmrTableDW ones included, that loads itself from an XML node and saves
 * itself to one, and drives each table's mrVisuelTable: selection and the Agrandir, Maximiser and
 * Reduire actions. Charger rebuilds the list from the child nodes, choosing the item class from
 * each node name. Sauver writes the opposite layout, one child element named after the list's
 * class with each table inside it. Lookups by alias and by name return a typed TmrTable.
 */
namespace mrTable
{
	using System;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using Elrevia.Vcl;
	using Elrevia.Delphi;
	using mrComponent;
	using mrTableDW;
	
	[TUnitName("mrTable")]
	public class TmrTableList : TmrList
	{
		
		internal TmrTable GetItem(int Index)
		{
			TmrTable result = (TmrTable)base[Index];
			return result;
		}
		
		/// <summary>
		/// Calls Vider(false) before reading. Child nodes named TmrTable or TmrVisuelTable become
		/// TmrTable, and TmrTableDW or TmrVisuelTableDW become TmrTableDW; any other name is
		/// skipped without error. Each item is added before it loads and is reached through the
		/// last index.
		/// </summary>
		public void Charger([In] Component aOwner, [In] IXMLNode aXMLNode)
		{
			int i;
			int iMax;
			string aDescr;
			Vider(false);
			iMax = aXMLNode.ChildNodes.Count;
			for (i = 0; i <= iMax - 1; i++)
			{
				aDescr = aXMLNode.ChildNodes[i].NodeName;
				if (0 == String.CompareOrdinal(aDescr, "TmrTable"))
				{
					this.Add(new TmrTable(aOwner, this));
					this[this.Count - 1].Charger(aXMLNode.ChildNodes[i]);
				}
				else if (0 == String.CompareOrdinal(aDescr, "TmrVisuelTable"))
				{
					this.Add(new TmrTable(aOwner, this));
					this[this.Count - 1].Charger(aXMLNode.ChildNodes[i]);
				}
				else if (0 == String.CompareOrdinal(aDescr, "TmrTableDW"))
				{
					this.Add(new TmrTableDW(aOwner, this));
					this[this.Count - 1].Charger(aXMLNode.ChildNodes[i]);
				}
				else if (0 == String.CompareOrdinal(aDescr, "TmrVisuelTableDW"))
				{
					this.Add(new TmrTableDW(aOwner, this));
					this[this.Count - 1].Charger(aXMLNode.ChildNodes[i]);
				}
			}
		}
		
		/// <summary>
		/// The wrapper element is named from the runtime class, so a subclass writes its own class
		/// name.
		/// </summary>
		public void Sauver(IXMLNode aXMLNode)
		{
			IXMLNode iXMLNode;
			int i;
			iXMLNode = aXMLNode.AddChild(TObjectHelper.ClassName(TObjectHelper.ClassType(this)), -1);
			for (i = 0; i <= this.Count - 1; i++)
			{
				this[i].Sauver(iXMLNode);
			}
		}
		
		/// <summary>
		/// Ordinal, case-sensitive match on Alias; returns the first hit, or null.
		/// </summary>
		public TmrTable GetByAlias(string aAlias)
		{
			TmrTable result;
			int i;
			result = null;
			for (i = 0; i <= this.Count - 1; i++)
			{
				if (0 == String.CompareOrdinal(this[i].Alias, aAlias))
				{
					result = this[i];
					break;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Counts the tables whose mrVisuelTable is selected; 0 for an empty list.
		/// </summary>
		public int CountSelected()
		{
			int result;
			int i;
			result = 0;
			for (i = 0; i <= this.Count - 1; i++)
			{
				if (this[i].mrVisuelTable.IsSelected)
				{
					result = result + 1;
				}
			}
			return result;
		}
		
		/// <summary>
		/// Returns a table only when exactly one is selected; with none or several selected it
		/// returns null.
		/// </summary>
		public TmrTable Selected()
		{
			TmrTable result;
			int i;
			result = null;
			if (this.CountSelected() == 1)
			{
				for (i = 0; i <= this.Count - 1; i++)
				{
					if (this[i].mrVisuelTable.IsSelected)
					{
						result = this[i];
						break;
					}
				}
			}
			return result;
		}
		
		/// <summary>
		/// Agrandir, Maximiser and Reduire each pass Sender unchanged to every table's
		/// mrVisuelTable.
		/// </summary>
		public void Agrandir(System.Object Sender)
		{
			TmrTable iTable;
			int iTable_i;
			for (iTable_i = 0; iTable_i <= this.Count - 1; iTable_i++)
			{
				iTable = this[iTable_i];
				iTable.mrVisuelTable.Agrandir(Sender);
			}
		}
		
		public void Maximiser(System.Object Sender)
		{
			TmrTable iTable;
			int iTable_i;
			for (iTable_i = 0; iTable_i <= this.Count - 1; iTable_i++)
			{
				iTable = this[iTable_i];
				iTable.mrVisuelTable.Maximiser(Sender);
			}
		}
		
		public void Reduire(System.Object Sender)
		{
			TmrTable iTable;
			int iTable_i;
			for (iTable_i = 0; iTable_i <= this.Count - 1; iTable_i++)
			{
				iTable = this[iTable_i];
				iTable.mrVisuelTable.Reduire(Sender);
			}
		}
		
		/// <summary>
		/// ToutSelectionner and ToutDeselectionner set IsSelected on every table, so Selected
		/// afterwards returns the sole table only if the list has exactly one.
		/// </summary>
		public void ToutSelectionner()
		{
			int i;
			for (i = 0; i <= this.Count - 1; i++)
			{
				this[i].mrVisuelTable.IsSelected = true;
			}
		}
		
		public void ToutDeselectionner()
		{
			int i;
			for (i = 0; i <= this.Count - 1; i++)
			{
				this[i].mrVisuelTable.IsSelected = false;
			}
		}
		
		/// <summary>
		/// One line per table in the form "index : alias" ended by CR LF, for example "0 : T1\r\n";
		/// returns an empty string for an empty list.
		/// </summary>
		public string Debug()
		{
			string result;
			int i;
			result = "";
			for (i = 0; i <= this.Count - 1; i++)
			{
				result = String.Concat(new string[] { result, Elrevia.Vcl.Units.SysUtils.IntToStr(i), " : ", this[i].Alias, "\r", "\n" });
			}
			return result;
		}
		
		/// <summary>
		/// Typed wrapper over the inherited GetByNom, called with true as its last argument.
		/// </summary>
		public TmrTable GetByNom(string aNom, TmrTable aTableExclue)
		{
			TmrTable result = (TmrTable)this.GetByNom(aNom, aTableExclue, true);
			return result;
		}
		
		[IndexerName("Items")]
		[Browsable(false)]
		public TmrTable this[int Index]
		{
			get
			{
				TmrTable result = this.GetItem(Index);
				return result;
			}
		}
		
		/// <summary>
		/// Forces the mrTable unit's class constructor to run before this class is first used.
		/// </summary>
		static TmrTableList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(global::mrTable.Units.mrTable).TypeHandle);
		}
		
	}
}
