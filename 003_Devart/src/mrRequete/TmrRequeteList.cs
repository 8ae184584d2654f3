using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl;
using mrComponent;

namespace mrRequete
{
	/// <summary>
	/// The queries of a multi-query model: each one names the tables read together.
	/// </summary>
	[TUnitName("mrRequete")]
	public class TmrRequeteList : TmrList
	{
		static TmrRequeteList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrRequete.Units.mrRequete).TypeHandle);
		}

		internal new TmrRequete GetItem(int Index)
		{
			return (TmrRequete)base[Index];
		}

		/// <summary>
		/// Replaces the list with the queries of a node written by Sauver; aOwner, the model, owns
		/// them and must already hold its tables.
		/// </summary>
		public void Charger(Component aOwner, IXMLNode aXMLNode)
		{
			int i;
			TmrRequete lRequete;
			Vider(false);
			for (i = 0; i <= aXMLNode.ChildNodes.Count - 1; i++)
			{
				lRequete = new TmrRequete(aOwner, this);
				Add(lRequete);
				lRequete.Charger(aXMLNode.ChildNodes[i]);
			}
		}

		/// <summary>
		/// Writes one child named after the list's class; each query is a node with its name as
		/// an attribute and one child per table, the table's alias as an attribute, as Charger
		/// reads them.
		/// </summary>
		public void Sauver(IXMLNode aXMLNode)
		{
			int i;
			int j;
			IXMLNode lNoeudRequete;
			IXMLNode lNoeudTable;
			IXMLNode lNoeud = aXMLNode.AddChild(TObjectHelper.ClassName(TObjectHelper.ClassType(this)), -1);
			for (i = 0; i <= Count - 1; i++)
			{
				lNoeudRequete = lNoeud.AddChild(TObjectHelper.ClassName(TObjectHelper.ClassType(this[i])), -1);
				lNoeudRequete[mrConstante.Units.mrConstante.cCleNom] = this[i].Nom;
				for (j = 0; j <= this[i].mrTableList.Count - 1; j++)
				{
					lNoeudTable = lNoeudRequete.AddChild(TObjectHelper.ClassName(TObjectHelper.ClassType(this[i].mrTableList[j])), -1);
					lNoeudTable[mrConstante.Units.mrConstante.cCleAlias] = this[i].mrTableList[j].Alias;
				}
			}
		}

		[IndexerName("Items")]
		[Browsable(false)]
		public new TmrRequete this[int Index]
		{
			get { return GetItem(Index); }
		}
	}
}
