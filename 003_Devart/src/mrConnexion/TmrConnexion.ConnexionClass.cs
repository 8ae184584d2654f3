/*
 * Supplies TmrConnexion's class-reference object, whose creation overloads each map to the
 * matching TmrConnexion constructor. The file also holds a helper that loads a table's field list
 * through the source connection, and one that strips quote characters from table names. The field
 * list comes from the source's RemplirChampList when that succeeds, or else from the field
 * definitions of an opened SELECT * query.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using mrComponent;
using mrResourceString.Units;
using mrChamp;
using mrCommun.Units;
using mrConnection;
using mrConnection.Units;
using mrConnexion.Units;

namespace mrConnexion
{
	public partial class TmrConnexion : TmrComponent
	{
		[CLSCompliant(false)]
		[ComVisible(false)]
		public partial class ConnexionClass : ComponentClass
		{
			/// <summary>
			/// The static constructor sets this once; sharedInstance returns the same object.
			/// </summary>
			public static ConnexionClass connexionClass;
			public static ConnexionClass sharedInstance => connexionClass;
			public ConnexionClass()
			: base()
			{
				FInstanceTypeHandle = typeof(TmrConnexion).TypeHandle;
				// Links this class object to TmrComponent's class object as its parent.
				FClassParent = TmrComponent.ComponentClass.componentClass;
			}
			static ConnexionClass()
			{
				connexionClass = new ConnexionClass();
			}
			public override object CreateInstance(Component aOwner)
			{
				object result = default(object);
				result = new TmrConnexion(aOwner);
				return result;
			}

			/// <summary>
			/// Not an override: this is the only creation overload that passes list, name, layer
			/// and driver together.
			/// </summary>
			public virtual object NewInstance(Component aOwner, TmrConnexionList aList, string aNom, string aCoucheDBExpress, string aPilote)
			{
				object result = default(object);
				result = new TmrConnexion(aOwner, aList, aNom, aCoucheDBExpress, aPilote);
				return result;
			}

			public override object CreateInstance(Component aOwner, TmrList aList)
			{
				object result = default(object);
				result = new TmrConnexion(aOwner, aList);
				return result;
			}

			public override object CreateInstance(Component aOwner, TmrList aList, string aNom)
			{
				object result = default(object);
				result = new TmrConnexion(aOwner, aList, aNom);
				return result;
			}

			public override object CreateInstance(Component aOwner, TmrList aList, string aNom, string aTraductionListCommaText)
			{
				object result = default(object);
				result = new TmrConnexion(aOwner, aList, aNom, aTraductionListCommaText);
				return result;
			}

			public override object CreateInstance()
			{
				object result = default(object);
				result = new TmrConnexion();
				return result;
			}
		}

		/// <summary>
		/// Any exception from RemplirChampList triggers the query fallback. Errors raised inside
		/// the fallback itself propagate to the caller, and the query is freed in the finally block
		/// either way.
		/// </summary>
		static void LoadFieldList(
			ref TableModel aTableModel,
			TmrConnexion Self)
		{
			try
			{
				Self.FmrConnectionSource.RemplirChampList(aTableModel.aOwner, aTableModel.aNomTable, aTableModel.aChampList);
			}
			catch (Exception)
			{
				{
					TmrQuery o = Self.FmrConnectionSource.CreerQuery();

					try
					{
						TDataSet var = null;

						Self.FmrConnectionSource.Open();
						// The table name passes through PasserDansVariableList and then
						// AjouterDelimTable before it is concatenated into the SQL.
						o.SetSQL(("SELECT * FROM " + Self.AjouterDelimTable(Self.PasserDansVariableList(aTableModel.aNomTable))));
						mrCommun.Units.mrCommun.mrShowMessageTest(("SELECT * FROM " + Self.AjouterDelimTable(Self.PasserDansVariableList(aTableModel.aNomTable))));
						var=o.DataSet();
						var.Open();
						// The list is emptied before refilling. Each column adds one field with
						// its name, its type mapped by AffecterTypeChamp, and its size.
						aTableModel.aChampList.Vider(false);
						for (int cmp = 0, stop = (var.FieldCount - 1); cmp <= stop; cmp++)
							aTableModel.aChampList.Add(new TmrChamp(aTableModel.aOwner, aTableModel.aChampList, var.FieldDefs[cmp].Name, mrCommun.Units.mrCommun.AffecterTypeChamp(var.FieldDefs[cmp].DataType), var.FieldDefs[cmp].Size));
						var.Close();
					}
					finally
					{
						o.Free();
					}
				}
			}
		}

		static string StripTableQuotes(string aTable)
		{
			string result = default(string);
			string temp = default(string);

			// Removes every double quote and backtick wherever it appears, not only at the ends; a
			// table name written as "Clients" or `Clients` becomes Clients.
			temp = Elrevia.Vcl.Units.SysUtils.StringReplace(aTable, "\"", "", TReplaceFlags.rfReplaceAll);
			temp = Elrevia.Vcl.Units.SysUtils.StringReplace(temp, "`", "", TReplaceFlags.rfReplaceAll);
			result = temp;
			return result;
		}
	}
}
