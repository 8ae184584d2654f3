/*
 * Lazily pairs each item of a sequence with its zero-based position as the caller enumerates it.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace MyGlobal.Extension
{
    #region CLASS Enumerateur
    public static partial class Enumerateur
    {
		public static IEnumerable<Tuple<int, T>> WithIndex<T>(this IEnumerable<T> source)
		{
            var index = 0;
            foreach (var item in source)
            {
                // The first item yields (0, item) and the second (1, item).
                yield return Tuple.Create(index, item);
                index++;
            }
		}
	}
    #endregion
}
