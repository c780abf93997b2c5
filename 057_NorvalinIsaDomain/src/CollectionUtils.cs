/*
 * Static helpers for copying elements between arrays, collections and lists. ListToArray fills a
 * new array sized to the collection's Count, and ArrayToList appends to a fresh empty List. The
 * two-argument CopyArrayToList clears the destination first, then appends the array items in
 * order.
 */
using System;
using System.Collections.Generic;

namespace Norvalin.Isa.Domain
{
    public class CollectionUtils
    {
        public static T[] ListToArray<T>(ICollection<T> list)
        {
            T[] destination = new T[list.Count];
            list.CopyTo(destination, 0);
            return destination;
        }

        public static IList<T> ArrayToList<T>(T[] arr)
        {
            IList<T> destinationList = new List<T>();
            CopyArrayToList(arr, destinationList, false);
            return destinationList;
        }

        public static void CopyArrayToList<T>(T[] arr, IList<T> dest)
        {
            CopyArrayToList<T>(arr, dest, true);
        }

        /// <summary>
        /// When clearList is false, the array items are appended after whatever dest already holds.
        /// </summary>
        public static void CopyArrayToList<T>(T[] arr, IList<T> dest, bool clearList)
        {
            if (clearList)
            {
                dest.Clear();
            }

            foreach (T item in arr)
            {
                dest.Add(item);
            }
        }
    }
}
