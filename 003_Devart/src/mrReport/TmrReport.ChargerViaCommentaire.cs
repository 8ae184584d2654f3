/*
 * Loads the report from a delimited comment by splitting it into a string list for Charger; a
 * failure in the page product outside center mode keeps the list in FCommentaire instead of
 * rethrowing.
 */
using Elrevia.Delphi;
using Elrevia.Vcl;
using System;
using System.Windows.Forms;
using mrModele;
using mrConstante;
using mrFormatCellule;
using mrComponent;
namespace mrReport
{
	[TUnitName("mrReport")]
	public partial class TmrReport : TmrOwnerFormule
	{
		public bool ChargerViaCommentaire(TmrTableur aTableur, string aCommentaire, bool aIsAvecAvertissement, bool aIsZapperModele, TmrReport aReportFinal, TGererErreurChargement aGererErreurChargement, TRemplacerModele aRemplacerModele)
		{
			bool Result = default;
			TStringList SLCommentaire = new TStringList();
			try
			{
				try
				{
					// Set before loading so the finally block frees the list unless the catch
					// clears it.
					FIsLoaded = true;
					Units.mrReport.InitialiserSLCommentaire(SLCommentaire);
					SLCommentaire.DelimitedText = aCommentaire;
					Result = Charger(aTableur, SLCommentaire, aIsAvecAvertissement, aIsZapperModele, aReportFinal, aGererErreurChargement, aRemplacerModele);
				}
				catch (Exception)
				{
					if (mrProjet.Units.mrProjet.QuelProduit == TProduitType.pPage && !mrCommun.Units.mrCommun.GetIsCenter())
					{
						FIsLoaded = false;
						// Ownership passes to the field; FIsLoaded false stops the finally block
						// from freeing it.
						FCommentaire = SLCommentaire;
					}
					else
					{
						throw;
					}
				}
			}
			finally
			{
				if (FIsLoaded)
				{
					SLCommentaire.Free();
				}
			}
			return Result;
		}
	}
}
