/*
 * Keeps a list of dictionary field entries that can be loaded from and saved to an XML file. The
 * list also copies a matching entry's settings onto a BI field. Charger empties the list only
 * after the file is confirmed to exist, then parses the file and hands the root element to the
 * base class loader. Sauver builds a new document whose root is named from this object's runtime
 * class and writes each item under it in list order. PasserDsDico finds the first entry that
 * matches the field by owner, table and source name, and copies its attributes. When the source
 * and target types differ, it wraps the formula text in a conversion call.
 */
using System;
using System.Runtime.InteropServices;

using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

using mrResourceString;
using mrConstante;
using mrModele;
using mrModeleExcel;
using mrTable;
using mrCommun;
using mrChampBI;

namespace mrChampDico
{
	[TUnitNameAttribute("mrChampDico")]
	public class TmrChampDicoList: TmrChampBIList
	{
		/// <summary>
		/// Casts each base item to TmrChampDico, so an item of another type raises
		/// InvalidCastException when read through this indexer.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items")]
		[System.ComponentModel.Browsable(false)]
		public TmrChampDico this[int Index]
		{
			get
			{
				TmrChampDico GetItem_result;
				GetItem_result = (TmrChampDico)base[Index];
				return GetItem_result;
			}
		}
		protected internal TmrChampDico GetItem(
			int Index)
		{
			TmrChampDico Result = default(TmrChampDico);
			Result = (TmrChampDico)(base[Index]);
			return Result;
		}

		/// <summary>
		/// A missing file leaves the list untouched. A parse error is rethrown as ExceptionDetail,
		/// with the file name formatted into the message and the original error text kept. By then
		/// Vider(false) has already run.
		/// </summary>
		public void Charger(
			[In] System.ComponentModel.Component aOwner, string aNomFichier)
		{
			TXMLDocument aDoc;

			if (SysUtils.FileExists(aNomFichier))
			{
				Vider(false);
				aDoc = new TXMLDocument(aOwner);
				aDoc.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
				aDoc.Active = true;
				try
				{
					aDoc.LoadFromFile(aNomFichier);
				}
				catch(Exception tmpE1)
				{
					System.Exception E = tmpE1;
					throw new mrCommun.ExceptionDetail(
						SysUtils.Format(mrResourceString.Units.mrResourceString.rs_ProblemeLectureFichier,
							new object[]{aNomFichier}),
						E.Message);
				}
				base.Charger(aOwner, aDoc.DocumentElement);
				aDoc.Free();
			}

		}

		public void Sauver(
			string aNomFichier)
		{
			TXMLDocument aDoc;
			int I;

			// The document has no owner, unlike the one Charger creates with aOwner.
			aDoc = new TXMLDocument((System.ComponentModel.Component)null);
			aDoc.DOMVendor = XmlDom.GetDOMVendor(mrConstante.Units.mrConstante.cNomDOMVendor);
			aDoc.Active = true;
			// Auto-indent is added on top of the existing options so that saved files are
			// indented.
			aDoc.Options = aDoc.Options | TXMLDocOptions.doNodeAutoIndent;
			aDoc.DocumentElement = aDoc.CreateElement(TObjectHelper.ClassName(TObjectHelper.ClassType(this)), "");

			// Items are written in list order under the root, each one by its own Sauver.
			for (I = 0; I <= Count - 1; ++I)
			{
				this[I].Sauver(aDoc.DocumentElement);
			}

			// Writing to disk is left to SauverXMLDocument.
			mrCommun.Units.mrCommun.SauverXMLDocument(aDoc, aNomFichier);
			aDoc.Free();
		}

		/// <summary>
		/// An entry matches when three conditions hold. It must share its owner with the owner of
		/// the field's own owner. Its NomTable must equal the source field's table name or the cAll
		/// wildcard. Its NomSource must equal the source field's name.
		/// </summary>
		public void PasserDsDico(
			TmrModele aModele, TmrChampBI aChampBI)
		{
			int I;
			I = 0;
			while(I <= (Count - 1))
			{
				// Ordinal comparisons below are case-sensitive, so "Client" and "CLIENT" do not
				// match.
				if (TComponentHelper.get_Owner(this[I]) == TComponentHelper.get_Owner(TComponentHelper.get_Owner(aChampBI)))
				{
					if (String.CompareOrdinal(this[I].NomTable, ((TmrTable)(TComponentHelper.get_Owner(aChampBI.mrChampSource))).Nom) == 0 || String.CompareOrdinal(this[I].NomTable, mrConstante.Units.mrConstante.cAll) == 0)
					{
						if (String.CompareOrdinal(this[I].NomSource, aChampBI.mrChampSource.Nom) == 0)
						{
							aChampBI.Nom = this[I].Nom;
							aChampBI.TypeChamp = this[I].TypeChamp;
							if (aChampBI.Taille == 0)
							{
								aChampBI.Taille = this[I].Taille;
							}
							aChampBI.Description = this[I].Description;
							aChampBI.Qualification = this[I].Qualification;
							aChampBI.Tri = this[I].Tri;
							aChampBI.Agregation = this[I].Agregation;
							aChampBI.IsIndex = this[I].IsIndex;
							aChampBI.IsVisible = this[I].IsVisible;
							aChampBI.Taille = this[I].Taille;
							// The source field's type is compared with the target type just copied
							// from the entry. For example, a text source with a numeric target
							// turns formula X into "StrToCurr ( X )". Text sources with date or
							// time targets are left as text for Excel models. Pairs not listed
							// here, such as numeric to boolean, keep the formula unchanged.
							switch (aChampBI.mrChampSource.TypeChamp)
							{
								case TChampType.ftmrTexte:
									switch (aChampBI.TypeChamp)
									{
										case TChampType.ftmrTexte:
											break;
										case TChampType.ftmrBooleen:
											aChampBI.TexteFormule = "StrToBool ( " + aChampBI.TexteFormule + " )";
											break;
										case TChampType.ftmrNumerique:
											aChampBI.TexteFormule = "StrToCurr ( " + aChampBI.TexteFormule + " )";
											break;
										case TChampType.ftmrDateTime:
											if (!(aModele is TmrModeleExcel))
											{
												// en Excel, que des textes
												aChampBI.TexteFormule = "StrToDateTime ( " + aChampBI.TexteFormule + " )";
											}
											break;
										case TChampType.ftmrDate:
											if (!(aModele is TmrModeleExcel))
											{
												// en Excel, que des textes
												aChampBI.TexteFormule = "StrToDate ( " + aChampBI.TexteFormule + " )";
											}
											break;
										case TChampType.ftmrTime:
											if (!(aModele is TmrModeleExcel))
											{
												// en Excel, que des textes
												aChampBI.TexteFormule = "StrToTime ( " + aChampBI.TexteFormule + " )";
											}
											break;
									}
									break;
								case TChampType.ftmrBooleen:
									if (aChampBI.TypeChamp == TChampType.ftmrTexte)
									{
										aChampBI.TexteFormule = "BoolToStr ( " + aChampBI.TexteFormule + " )";
									}
									break;
								case TChampType.ftmrNumerique:
									if (aChampBI.TypeChamp == TChampType.ftmrTexte)
									{
										aChampBI.TexteFormule = "CurrToStr ( " + aChampBI.TexteFormule + " )";
									}
									break;
								case TChampType.ftmrDateTime:
									switch (aChampBI.TypeChamp)
									{
										case TChampType.ftmrTexte:
											aChampBI.TexteFormule = "DateTimeToStr ( " + aChampBI.TexteFormule + " )";
											break;
										case TChampType.ftmrDate:
											aChampBI.TexteFormule = "DateOf ( " + aChampBI.TexteFormule + " )";
											break;
										case TChampType.ftmrTime:
											aChampBI.TexteFormule = "TimeOf ( " + aChampBI.TexteFormule + " )";
											break;
									}
									break;
								case TChampType.ftmrDate:
									if (aChampBI.TypeChamp == TChampType.ftmrTexte)
									{
										aChampBI.TexteFormule = "DateToStr ( " + aChampBI.TexteFormule + " )";
									}
									break;
								case TChampType.ftmrTime:
									if (aChampBI.TypeChamp == TChampType.ftmrTexte)
									{
										aChampBI.TexteFormule = "TimeToStr ( " + aChampBI.TexteFormule + " )";
									}
									break;
							}
							// This break leaves the while loop, so only the first matching entry
							// is applied and later matches are ignored.
							break;
						}
					}
				}
				// Reached only when the current entry does not match.
				I = I + 1;
			}
		}

	}
}
