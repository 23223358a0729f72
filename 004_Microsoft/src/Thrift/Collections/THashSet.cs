/*
 * Wraps a HashSet as a serializable ICollection and forwards every operation to the inner set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace Thrift.Collections
{
    [Serializable]
    [ExcludeFromCodeCoverage]
    // ReSharper disable once InconsistentNaming
    internal sealed class THashSet<T> : IEnumerable<T>, ICollection<T>
    {
        private HashSet<T> _set = new HashSet<T>();

        public THashSet() { }

        public int Count => _set.Count;

        public bool IsReadOnly => false;

        public void Add(T item)
        {
            // The inner result is discarded, so adding a duplicate is silently ignored and Count
            // stays the same.
            _set.Add(item);
        }

        public void Clear()
        {
            _set.Clear();
        }

        public bool Contains(T item)
        {
            return _set.Contains(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            _set.CopyTo(array, arrayIndex);
        }

        /// <summary>
        /// The explicit generic enumerator and the public non-generic one both walk the same inner
        /// set, in no guaranteed order.
        /// </summary>
        IEnumerator<T> IEnumerable<T>.GetEnumerator()
        {
            return _set.GetEnumerator();
        }

        public IEnumerator GetEnumerator()
        {
            return _set.GetEnumerator();
        }

        public bool Remove(T item)
        {
            return _set.Remove(item);
        }
    }
}
