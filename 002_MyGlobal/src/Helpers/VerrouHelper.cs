/*
 * Encodes a lowercased string of up to 50 characters into another string and decodes it back,
 * using character positions in FourmiliereHelper.FORMULE_ADN. CrypterVerrou picks a random key
 * from 0 to 30 and writes it first as table entry key+3, then shifts each character's index by the
 * index of table entry i plus key plus 2, modulo 36. DecrypterVerrou recovers the key from the
 * first character and subtracts the same shift.
 */
using System;
using System.Text;

namespace MyGlobal.Helpers
{
    public static class VerrouHelper
    {
        private static readonly Random _Random = new Random();

        #region CrypterVerrou / DecrypterVerrou

        public static string CrypterVerrou(string chaine)
        {
            int cle;
            StringBuilder sResultat = new StringBuilder();
            chaine = chaine.ToLower();
            if (0 < chaine.Length)
            {
                cle = _Random.Next(31);
                // Input longer than 50 characters is cut, so the encoded result holds at most 51
                // characters.
                if (chaine.Length > 50)
                    chaine = chaine.Substring(0, 50);

                sResultat.Append(FourmiliereHelper.FORMULE_ADN[cle + 3]);

                for (int i = 0; i < chaine.Length; i++)
                {
                    // Example with key 0 at position 0 where table entry 0 sits at index 0: a
                    // character at index 5 becomes the character at (5+0+0+2)%36 = 7.
                    sResultat.Append(FourmiliereHelper.FORMULE_ADN[(FourmiliereHelper.FORMULE_ADN.IndexOf(chaine[i])
                       + FourmiliereHelper.FORMULE_ADN.IndexOf(FourmiliereHelper.FORMULE_ADN[i])
                       + cle + 2) % 36]
                       );
                }
            }
            return sResultat.ToString();
        }

        public static string DecrypterVerrou(string chaine)
        {
            int int_Calcul, int_Cle;
            StringBuilder sResultat = new StringBuilder();
            chaine = chaine.ToLower();
            if (0 < chaine.Length)
            {
                // Undoes the +3 applied when the key was written.
                int_Cle = FourmiliereHelper.FORMULE_ADN.IndexOf(chaine[0]) - 3;
                // A negative key means the first character is not a key marker, so the lowercased
                // input is returned unchanged.
                if (0 > int_Cle)
                    return chaine;
                chaine = chaine.Substring(1);
                for (int i = 0; i < chaine.Length; i++)
                {
                    // Reverses the encoding step: in the example, 7-0-0-2 = 5 restores the
                    // original index; the while loop adds 36 back for indices that wrapped during
                    // encoding.
                    int_Calcul = FourmiliereHelper.FORMULE_ADN.IndexOf(chaine[i]) - FourmiliereHelper.FORMULE_ADN.IndexOf(FourmiliereHelper.FORMULE_ADN[i]) - int_Cle - 2;
                    while (0 > int_Calcul) int_Calcul += 36;
                    sResultat.Append(FourmiliereHelper.FORMULE_ADN[int_Calcul]);
                }
            }
            return sResultat.ToString();
        }

        #endregion
    }
}
