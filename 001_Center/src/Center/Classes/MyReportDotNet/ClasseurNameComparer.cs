/*
 * Orders MyClasseur items by translated name under the current culture; the comparer keeps no
 * state, so the one shared Instance serves every sort.
 */
using System;
using System.Collections.Generic;

namespace Center.Classes.MyReportDotNet
{
    /// <summary>
    /// Trie les classeurs sur le nom affiché
    /// </summary>
    public sealed class ClasseurNameComparer : IComparer<MyClasseur>
    {
        public static readonly ClasseurNameComparer Instance = new ClasseurNameComparer();

        public int Compare(MyClasseur x, MyClasseur y)
        {
            return String.Compare(x.NomTraduit, y.NomTraduit, StringComparison.CurrentCulture);
        }
    }
}
