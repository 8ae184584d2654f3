/*
 * Extension helpers that run an action on each element of a sequence, test whether a value is
 * among given candidates, and join a string list with a separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace MyGlobal.Extension
{
    public static class Extensions
    {
        public static void ForEach<T>(this IEnumerable<T> instance, Action<T> action)
        {
            foreach (T item in instance)
            {
                action(item);
            }
        }

        #region Extension Globales

        public static bool IsIn<T>(this T objet, params T[] possibles)
        {
            return possibles.Contains(objet);
        }

        #endregion
        /*L'extension Liste(des String);Met tout les String puit les separ*/
        #region Extension Liste
        public static string ConcatenerString(this List<string> instance, string separateur)
        {
            string retour = string.Empty;
            // An empty list returns the empty string; without this check, the trim below would
            // start at a negative index.
            if (instance.Count > 0)
            {
                foreach (string item in instance)
                {
                    retour += item + separateur;
                }
                // Drops the separator appended after the last item; for example, ["a","b"] with ",
                // " builds "a, b, " and becomes "a, b".
                retour = retour.Remove(retour.Length - separateur.Length);
            }
            return retour;
        }
        #endregion

    }
}
