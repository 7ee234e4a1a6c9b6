/*
 * Null-or-empty tests for several collection kinds; the specific overloads let the compiler use a
 * Count property instead of falling back to LINQ.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace ObdeVik
{
    public static class ExtCollection
    {
        public static bool IsNullOrEmpty(this CollectionBase collectionBase)
        {
            return (collectionBase == null || collectionBase.Count == 0);
        }

        public static bool IsNullOrEmpty<T>(this ICollection<T> collection)
        {
            return (collection == null || collection.Count == 0);
        }

        /// <summary>
        /// maybe slow because of linq
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="enumerable"></param>
        /// <returns></returns>
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable)
        {
            // LINQ Count() uses the Count of an ICollection<T> but otherwise enumerates the whole
            // sequence, so a lazy source is fully consumed just to get its length.
            return (enumerable == null || enumerable.Count() == 0);
        }

        public static bool IsNullOrEmpty<T>(this IList<T> list)
        {
            return (list == null || list.Count == 0);
        }

        public static bool IsNullOrEmpty(this TreeNodeCollection collection)
        {
            return (collection == null || collection.Count == 0);
        }
    }
}
