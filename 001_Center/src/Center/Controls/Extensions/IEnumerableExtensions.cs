/*
 * Adds a ForEach extension that runs an action on each item of any sequence, in enumeration order.
 */
using System;
using System.Collections.Generic;

namespace Center.Controls.Extensions
{
    public static class IEnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> instance, Action<T> action)
        {
            foreach (var item in instance)
            {
                action(item);
            }
        }
    }
}
