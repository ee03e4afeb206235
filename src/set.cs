/*
 * A set of unique items built on a Dictionary whose keys are the items and whose values are all
 * null. Membership, removal and enumeration go straight to the dictionary keys. Lookups therefore
 * use the given equality comparer, or the default one when it is null, and enumeration order is
 * not defined.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace torneTec.HostCoreServer
{
    [DebuggerDisplay("Count = {Count}")]
    public class Set<T> : ICollection<T>
    {
        [DebuggerBrowsable(DebuggerBrowsableState.RootHidden)]
        private readonly Dictionary<T, object> set;

        #region ctor

        public Set()
        {
            set = new Dictionary<T, object>();
        }

        public Set(IEnumerable<T> source)
            : this(source, null)
        {
        }

        public Set(IEqualityComparer<T> comparer)
        {
            set = new Dictionary<T, object>(comparer);
        }

        /// <summary>
        /// Presizes the dictionary when the source can report its count. Items go through Add, so a
        /// duplicate in the source throws ArgumentException.
        /// </summary>
        public Set(IEnumerable<T> source, IEqualityComparer<T> comparer)
        {
            if (source is ICollection<T>)
            {
                set = new Dictionary<T, object>(((ICollection<T>)source).Count, comparer);
            }
            else
            {
                set = new Dictionary<T, object>(comparer);
            }

            foreach (T item in source)
            {
                Add(item);
            }
        }

        public Set(int capacity, IEqualityComparer<T> comparer)
        {
            set = new Dictionary<T, object>(capacity, comparer);
        }

        public Set(int capacity) : this(capacity, null)
        {
        }
        #endregion



        #region ICollection<T> Members

        public int Count
        {
            get { return set.Count; }
        }

        /// <summary>
        /// Reports the dictionary's own flag, which is false, so the set is writable.
        /// </summary>
        public bool IsReadOnly
        {
            get { return ((ICollection<KeyValuePair<T, object>>)set).IsReadOnly; }
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException for an item already present and
        /// ArgumentNullException for a null item, instead of ignoring it.
        /// </summary>
        public void Add(T item)
        {
            set.Add(item, null);
        }

        public void Clear()
        {
            set.Clear();
        }

        public bool Contains(T item)
        {
            return set.ContainsKey(item);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            set.Keys.CopyTo(array, arrayIndex);
        }

        public IEnumerator<T> GetEnumerator()
        {
            return set.Keys.GetEnumerator();
        }

        public bool Remove(T item)
        {
            return set.Remove(item);
        }

        #endregion

        #region IEnumerable Members

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable)set.Keys).GetEnumerator();
        }

        #endregion
    }
}
