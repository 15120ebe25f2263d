using System;
using System.Collections.Generic;

namespace Rendalor.SELNOVAN.CombiView.Manager.Application
{
    /// <summary>
    /// A one-to-one map that can be looked up from either side: each first value has one second
    /// value and each second value one first value.
    /// </summary>
    internal class BiDictionaryOneToOne<TFirst, TSecond>
    {
        private Dictionary<TFirst, TSecond> firstToSecond = new Dictionary<TFirst, TSecond>();
        private Dictionary<TSecond, TFirst> secondToFirst = new Dictionary<TSecond, TFirst>();

        public int Count
        {
            get { return this.firstToSecond.Count; }
        }

        /// <summary>
        /// Adds the pair; throws ArgumentException if either value is already mapped.
        /// </summary>
        public void Add(TFirst first, TSecond second)
        {
            if (this.firstToSecond.ContainsKey(first) || this.secondToFirst.ContainsKey(second))
            {
                throw new ArgumentException("Duplicate first or second key");
            }

            this.firstToSecond.Add(first, second);
            this.secondToFirst.Add(second, first);
        }

        public bool ContainsFirst(TFirst first)
        {
            return this.firstToSecond.ContainsKey(first);
        }

        public bool TryGetByFirst(TFirst first, out TSecond second)
        {
            return this.firstToSecond.TryGetValue(first, out second);
        }

        /// <summary>
        /// Gets the first value mapped to <paramref name="second"/>; throws KeyNotFoundException if there is none.
        /// </summary>
        public TFirst GetBySecond(TSecond second)
        {
            return this.secondToFirst[second];
        }

        /// <summary>
        /// Removes the pair holding <paramref name="second"/>; false if there is none.
        /// </summary>
        public bool TryRemoveBySecond(TSecond second)
        {
            TFirst first;
            if (!this.secondToFirst.TryGetValue(second, out first))
            {
                return false;
            }

            this.secondToFirst.Remove(second);
            this.firstToSecond.Remove(first);
            return true;
        }
    }
}
