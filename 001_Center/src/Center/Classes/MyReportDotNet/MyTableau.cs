/*
 * Yields each value stored in one cell of the underlying simple table, one string per value,
 * through the cell's record and its Taille and get_Valeur members.
 */
using System.Collections.Generic;


namespace Center.Classes.MyReportDotNet
{
    public partial class MyTableau
    {
		#region Méthodes
		public IEnumerable<string> listValue(int ligne, int colonne)
		{
			if (tableauSimple.get_Cellule(ligne, colonne) == null)
			{
			    // A missing cell or record still yields one empty string, while a record of size
			    // zero yields nothing.
			    yield return string.Empty;
			}
			else 
			{
				if (tableauSimple.get_Cellule(ligne, colonne).mrEnregistrement == null)
				{
				    yield return string.Empty;
				}
				else
				{
					for (int i = 0; i < tableauSimple.get_Cellule(ligne, colonne).mrEnregistrement.Taille(); i++)
					{
					    yield return tableauSimple.get_Cellule(ligne, colonne).mrEnregistrement.get_Valeur(i);
					}
				}
			}
		}		
		#endregion
    }
}
