using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl;

namespace mrJointure
{
	/// <summary>
	/// Finds a field from the name of the table (or report) that holds it and the field's SQL
	/// name, and gives back the visual table it is drawn in.
	/// </summary>
	public delegate mrChamp.TmrChamp TRetrouverChamp(string aNomTable, string aNomChamp, out mrVisuelTable.TmrVisuelTable aVisuelTable);

	/// <summary>
	/// How far, in pixels, a mouse point may stand from a drawn join and still select it.
	/// </summary>
	internal static class JointureConstants
	{
		public const int DistPermise = 3;
	}

	/// <summary>
	/// The joins of a model. Items are TmrJointure; the list does not free them on its own,
	/// Liberer, Supprimer and Vider do.
	/// </summary>
	[TUnitName("mrJointure")]
	public class TmrJointureList : TList
	{
		static TmrJointureList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrJointure.Units.mrJointure).TypeHandle);
		}

		internal TmrJointure GetItem(int Index)
		{
			return (TmrJointure)base[Index];
		}

		/// <summary>
		/// Frees every join from last to first, then the list itself.
		/// </summary>
		public void Liberer()
		{
			Vider();
			Free();
		}

		/// <summary>
		/// Deletes every join from last to first (a join owned by a model marks it modified), then
		/// frees the list.
		/// </summary>
		public void Supprimer()
		{
			int i;
			for (i = Count - 1; i >= 0; i--)
			{
				if (i < Count)
					this[i].Supprimer();
			}
			Free();
		}

		/// <summary>
		/// Frees every join from last to first and empties the list, which stays usable.
		/// </summary>
		public void Vider()
		{
			int i;
			for (i = Count - 1; i >= 0; i--)
			{
				if (i < Count)
					this[i].Liberer();
			}
			Clear();
		}

		/// <summary>
		/// Replaces the list with the joins of a node written by Sauver; aOwner (the model) owns
		/// them. Returns true when a join was corrected while loading (ends swapped).
		/// </summary>
		public bool Charger(System.ComponentModel.Component aOwner, IXMLNode aXMLNode)
		{
			bool Result = false;
			int i;
			TmrJointure lJointure;
			Vider();
			for (i = 0; i <= aXMLNode.ChildNodes.Count - 1; i++)
			{
				lJointure = new TmrJointure(aOwner);
				// The join is in the list before it loads, so IsLienVirtuel already answers for
				// it.
				Add(lJointure);
				Result = lJointure.Charger(aXMLNode.ChildNodes[i]) | Result;
			}
			return Result;
		}

		/// <summary>
		/// Writes one child named after the list's class, holding one node per join.
		/// </summary>
		public void Sauver(IXMLNode aXMLNode)
		{
			int i;
			IXMLNode lNoeud = aXMLNode.AddChild(TObjectHelper.ClassName(TObjectHelper.ClassType(this)), -1);
			for (i = 0; i <= Count - 1; i++)
			{
				this[i].Sauver(lNoeud);
			}
		}

		public void ToutDeselectionner()
		{
			int i;
			for (i = 0; i <= Count - 1; i++)
			{
				this[i].IsSelected = false;
			}
		}

		/// <summary>
		/// The number of outer joins (every type but tjSimple).
		/// </summary>
		public int NbreJointureExterne()
		{
			int Result = 0;
			int i;
			for (i = 0; i <= Count - 1; i++)
			{
				if (this[i].TypeJointure != mrConstante.TJointureType.tjSimple)
					Result++;
			}
			return Result;
		}

		/// <summary>
		/// True when at least one join is written in the WHERE clause.
		/// </summary>
		public bool HasJointureDansWhere()
		{
			bool Result = false;
			int i;
			for (i = 0; i <= Count - 1; i++)
			{
				if (this[i].IsJointureDansWhere())
				{
					Result = true;
					break;
				}
			}
			return Result;
		}

		[IndexerName("Items")]
		[Browsable(false)]
		public new TmrJointure this[int Index]
		{
			get { return GetItem(Index); }
		}
	}

	/// <summary>
	/// The virtual links of a model or of a report: joins that are not written in the SQL but
	/// tell which fields of different tables (or sub-reports) stand for the same value.
	/// </summary>
	[TUnitName("mrJointure")]
	public class TmrLienVirtuelList : TmrJointureList
	{
		static TmrLienVirtuelList()
		{
			RuntimeHelpers.RunClassConstructor(typeof(mrJointure.Units.mrJointure).TypeHandle);
		}

		/// <summary>
		/// True when a link has aChamp at either end.
		/// </summary>
		public bool HasChampLied(mrChamp.TmrChamp aChamp)
		{
			bool Result = false;
			int i;
			for (i = 0; i <= Count - 1; i++)
			{
				if (object.Equals(this[i].mrChamp1, aChamp) || object.Equals(this[i].mrChamp2, aChamp))
				{
					Result = true;
					break;
				}
			}
			return Result;
		}

		/// <summary>
		/// Adds to aListe, once each, the fields at the other end of every link that has aChamp
		/// at one end.
		/// </summary>
		public void GetChampLiedList(mrChamp.TmrChampList aListe, mrChamp.TmrChamp aChamp)
		{
			int i;
			for (i = 0; i <= Count - 1; i++)
			{
				if (object.Equals(this[i].mrChamp1, aChamp) && aListe.IndexOf(this[i].mrChamp2) == -1)
					aListe.Add(this[i].mrChamp2);
				else if (object.Equals(this[i].mrChamp2, aChamp) && aListe.IndexOf(this[i].mrChamp1) == -1)
					aListe.Add(this[i].mrChamp1);
			}
		}

		/// <summary>
		/// Comma text of the links, each one the comma text of its own Commentaire.
		/// </summary>
		public string Commentaire()
		{
			string Result;
			int i;
			TStringList lListe = new TStringList();
			for (i = 0; i <= Count - 1; i++)
			{
				lListe.Add(this[i].Commentaire());
			}
			Result = lListe.CommaText;
			lListe.Free();
			return Result;
		}

		/// <summary>
		/// Replaces the list with the links of a text written by Commentaire; aOwner owns them and
		/// aRetrouverChamp finds their fields.
		/// </summary>
		public void ChargerViaCommentaire(System.ComponentModel.Component aOwner, TRetrouverChamp aRetrouverChamp, string aCommentaire)
		{
			int i;
			TmrJointure lJointure;
			TStringList lListe = new TStringList();
			Vider();
			try
			{
				lListe.CommaText = aCommentaire;
				for (i = 0; i <= lListe.Count - 1; i++)
				{
					lJointure = new TmrJointure(aOwner);
					Add(lJointure);
					lJointure.ChargerViaCommentaire(aRetrouverChamp, lListe.get_Strings(i));
				}
			}
			finally
			{
				lListe.Free();
			}
		}
	}
}
