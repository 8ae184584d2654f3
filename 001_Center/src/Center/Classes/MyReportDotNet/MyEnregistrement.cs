/*
 * Copies one record's values into a plain string array, either picked by index from a record list
 * or taken from a single record; an empty list yields an empty array.
 */
using System;

namespace Center.Classes.MyReportDotNet
{
    public class MyEnregistrement
    {
        private String[] _Valeurs;

        public MyEnregistrement(Int32 index, mrMoteurDimension.TmrEnregistrementList liste)
        {
            if (liste.Count == 0)
            {
                SetValeurs(new string[0]);
            }
            else
            {
                // The width comes from the first record, not from the one at index: with records
                // of 4 values and index 2, a 4-slot array receives values 0 to 3 of record 2.
                Int32 TailleColonne = liste[0].Taille();
                SetValeurs(new string[TailleColonne]);
                for (Int32 j = 0; j < TailleColonne; j++)
                {
                    Valeurs[j] = liste[index].GetValeur(j);
                }
            }
        }

        public MyEnregistrement(mrMoteurDimension.TmrEnregistrement enregistrement)
        {
            SetValeurs(new string[enregistrement.Taille()]);
            for (int i = 0; i < enregistrement.Taille(); i++)
            {
                Valeurs[i] = enregistrement.GetValeur(i);
            }
        }

        public String[] Valeurs
        {
            get
            {
                return _Valeurs;
            }
        }

        private void SetValeurs(String[] valeurs)
        {
            _Valeurs = valeurs;
        }
    }
}
