/*
 * Collection helpers that copy a sequence into a BindingList, run an action on each item, find a
 * dictionary key from its value and split a sequence into fixed-size chunks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;

namespace Modelo.Auxiliar.Extensiones
{
    public static class IEnumerableExt
    {
        public static BindingList<T> ToBindingList<T>(
            this IEnumerable<T> self)
        {
            return new BindingList<T>(self.ToList());
        }

        public static void ForEach<T>(
            this IEnumerable<T> self,
            Action<T> action)
        {
            foreach (var item in self)
                action(item);
        }

        // http://stackoverflow.com/questions/9195551/get-key-by-value-in-dictionary
        public static TKey GetKeyByValue<TKey, TValue>(
            this Dictionary<TKey, TValue> dic,
            TValue value)
        {
            // Returns the first matching key in enumeration order. With no match it returns
            // default(TKey), which is null or 0.
            return dic.FirstOrDefault(x => x.Value.Equals(value)).Key;
        }

        public static IEnumerable<IEnumerable<T>> Partir<T>(
            this IEnumerable<T> enumerableOriginal, int tamañoPartes)
        {
            // The check runs as soon as the method is called, while the grouping itself is
            // deferred. Example: 5 items with size 2 give [0,1], [2,3] and [4], grouped by index /
            // 2.
            if (tamañoPartes < 1)
                throw new ArgumentOutOfRangeException("tamañoPartes");
            return
                from item in enumerableOriginal.Select((x, i) => new { Index = i, Value = x })
                group item.Value by item.Index / tamañoPartes into g
                select g.Where(x => true);
        }
    }
}
