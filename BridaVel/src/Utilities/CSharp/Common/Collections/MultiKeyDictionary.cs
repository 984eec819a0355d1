using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;

namespace BridaVel.Utilities.CSharp.Common.Collections
{
    /// <summary>
    /// Allows objects to be queried using one of two different type keys. Neccessary key values can be calculated from objects using the two accessors.
    /// </summary>
    public class MultiKeyDictionary<TKey1, TKey2, TValue> : DictionaryWrapper<TKey1, TValue>, IDictionary<TKey2, TValue>, ICollection<TValue>
    {
        /// <summary>
        /// Compiled out unless INVARIANTS is defined.
        /// </summary>
        [Conditional("INVARIANTS")]
        private void Invariants()
        {
        }

        private Dictionary<TKey2, TValue> mDictionary;

        public MultiKeyDictionary(Func<TValue, TKey1> key1Accessor, Func<TValue, TKey2> key2Accessor)
        {
            this.Key1Accessor = key1Accessor;
            this.Key2Accessor = key2Accessor;
            this.mDictionary = new Dictionary<TKey2, TValue>();
        }

        public MultiKeyDictionary(int capacity, Func<TValue, TKey1> key1Accessor, Func<TValue, TKey2> key2Accessor)
            : base(capacity)
        {
            this.Key1Accessor = key1Accessor;
            this.Key2Accessor = key2Accessor;
            this.mDictionary = new Dictionary<TKey2, TValue>(capacity);
        }

        #region IDictionary<TKey,TValue> Members

        /// <summary>
        /// Adds the specified key, uses one of the accessors to pull out any neccessary keys.
        /// </summary>
        /// <param name="value">The object to be added, the Key accessors will be used to pull out any neccessary keys from this value.</param>
        public virtual void Add(TValue value)
        {
            TKey1 key1 = this.Key1Accessor(value);
            TKey2 key2 = this.Key2Accessor(value);
            
            base.Add(key1, value);
            try
            {
                this.mDictionary.Add(key2, value);
            }
            catch
            {
                base.Remove(key1);
                throw;
            }
        }
        /// <summary>
        /// Adds the specified key, uses one of the accessors to pull out any neccessary keys.
        /// </summary>
        /// <param name="value">The object to be added, the Key accessors will be used to pull out any neccessary keys from this value.</param>
        public override void Add(TKey1 key, TValue value)
        {
            this.Add(value);
        }
        /// <summary>
        /// Adds the specified key, uses one of the accessors to pull out any neccessary keys.
        /// </summary>
        /// <param name="value">The object to be added, the Key accessors will be used to pull out any neccessary keys from this value.</param>
        public virtual void Add(TKey2 key, TValue value)
        {
            this.Add(value);
        }

        public override void Clear()
        {
            base.Clear();
            this.mDictionary.Clear();
        }

        public bool ContainsKey(TKey2 key)
        {
            return this.mDictionary.ContainsKey(key);
        }

        public ICollection<TKey2> Keys
        {
            get { return this.mDictionary.Keys; }
        }

        public virtual bool Remove(TValue item)
        {
            TKey1 key1 = this.Key1Accessor(item);
            if (base.Remove(key1))
            {
                try
                {
                    this.mDictionary.Remove(this.Key2Accessor(item));
                    return true;
                }
                catch
                {
                    base.Add(key1, item);
                    throw;
                }
            }
            return false;
        }
        public override bool Remove(TKey1 key)
        {
            TValue item;
            // Looks up the stored value first, so removal always goes by both derived keys.
            return base.TryGetValue(key, out item) && this.Remove(item);
        }
        public bool Remove(TKey2 key)
        {
            TValue item;
            return this.mDictionary.TryGetValue(key, out item) && this.Remove(item);
        }

        public bool TryGetValue(TKey2 key, out TValue value)
        {
            return this.mDictionary.TryGetValue(key, out value);
        }

        protected virtual void AddOverrideExisting(TValue item)
        {
            TKey1 key1 = this.Key1Accessor(item);
            TKey2 key2 = this.Key2Accessor(item);

            TValue previousValue;
            if (base.TryGetValue(key1, out previousValue))
            {
                // The old value's key2 slot is dropped before key2's slot is set.
                TKey2 previousKey2 = this.Key2Accessor(previousValue);
                this.mDictionary.Remove(previousKey2);
                this.mDictionary[key2] = item;
                try
                {
                    base[key1] = item;
                }
                catch
                {
                    this.mDictionary.Remove(key2);
                    this.mDictionary[previousKey2] = previousValue;
                    throw;
                }
            }
            else
            {
                this.mDictionary[key2] = item;
                try
                {
                    base[key1] = item;
                }
                catch
                {
                    this.mDictionary.Remove(key2);
                    throw;
                }
            }
        }

        public override TValue this[TKey1 key]
        {
            get { return base[key]; }
            // Key arguments of the indexer setters are ignored; keys come from the value.
            set { this.AddOverrideExisting(value); }
        }

        public virtual TValue this[TKey2 key]
        {
            get { return this.mDictionary[key]; }
            set { this.AddOverrideExisting(value); }
        }

        public override void Add(KeyValuePair<TKey1, TValue> item)
        {
            this.Add(item.Key, item.Value);
        }
        public virtual void Add(KeyValuePair<TKey2, TValue> item)
        {
            this.Add(item.Key, item.Value);
        }

        IEnumerator<KeyValuePair<TKey2, TValue>> IEnumerable<KeyValuePair<TKey2, TValue>>.GetEnumerator()
        {
            return this.mDictionary.GetEnumerator();
        }

        public ICollection<TValue> Values
        {
            get { return this.mDictionary.Values; }
        }

        public bool Contains(KeyValuePair<TKey2, TValue> item)
        {
            // Only the key is compared; the value in the pair is not checked.
            return this.mDictionary.ContainsKey(item.Key);
        }

        public void CopyTo(KeyValuePair<TKey2, TValue>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<TKey2, TValue>>)this.mDictionary).CopyTo(array, arrayIndex);
        }
        public override bool Remove(KeyValuePair<TKey1, TValue> item)
        {
            return this.Remove(item.Key);
        }
        public virtual bool Remove(KeyValuePair<TKey2, TValue> item)
        {
            return this.Remove(item.Key);
        }

        #endregion IDictionary<TKey,TValue> Members

        #region ICollection<TValue> Members
        public bool Contains(TValue item)
        {
            return this.ContainsKey(this.Key2Accessor(item));
        }

        public void CopyTo(TValue[] array, int arrayIndex)
        {
            // Values and CopyTo read the key1 map; enumeration as TValue does too.
            base.Values.CopyTo(array, arrayIndex);
        }

        IEnumerator<TValue> IEnumerable<TValue>.GetEnumerator()
        {
            return base.Values.GetEnumerator();
        }

        protected Func<TValue, TKey1> Key1Accessor;
        protected Func<TValue, TKey2> Key2Accessor;
        #endregion ICollection<TValue> Members
    }

    /// <summary>
    /// Allows objects to be queried using one of tree different type keys. Neccessary key values can be calculated from objects using the three accessors.
    /// </summary>
    public class MultiKeyDictionary<TKey1, TKey2, TKey3, TValue> : MultiKeyDictionary<TKey1, TKey2, TValue>, IDictionary<TKey3, TValue>
    {
        [Conditional("INVARIANTS")]
        private void Invariants()
        {
        }

        private Dictionary<TKey3, TValue> mDictionary;

        public MultiKeyDictionary(Func<TValue, TKey1> key1Accessor, Func<TValue, TKey2> key2Accessor, Func<TValue, TKey3> key3Accessor)
            : base(key1Accessor, key2Accessor)
        {
            this.Key3Accessor = key3Accessor;
            this.mDictionary = new Dictionary<TKey3, TValue>();
        }

        public MultiKeyDictionary(int capacity, Func<TValue, TKey1> key1Accessor, Func<TValue, TKey2> key2Accessor, Func<TValue, TKey3> key3Accessor)
            : base(capacity, key1Accessor, key2Accessor)
        {
            this.Key3Accessor = key3Accessor;
            this.mDictionary = new Dictionary<TKey3, TValue>(capacity);
        }

        #region IDictionary<TKey,TValue> Members

        /// <summary>
        /// Adds the specified key, uses the accessors to pull out any neccessary keys.
        /// </summary>
        /// <param name="value">The object to be added, the Key accessors will be used to pull out any neccessary keys from this value.</param>
        public virtual void Add(TKey3 key, TValue value)
        {
            base.Add(value);
            try
            {
                this.mDictionary.Add(key, value);
            }
            catch
            {
                // Undoes the base add so all three maps stay equal when key3 is a duplicate.
                base.Remove(value);
                throw;
            }
        }

        public override void Clear()
        {
            base.Clear();
            this.mDictionary.Clear();
        }

        public bool ContainsKey(TKey3 key)
        {
            return this.mDictionary.ContainsKey(key);
        }

        public ICollection<TKey3> Keys
        {
            get { return this.mDictionary.Keys; }
        }

        public virtual bool Remove(TKey3 key)
        {
            TValue item;
            if (this.mDictionary.TryGetValue(key, out item))
            {
                // The base removal result is ignored; the key3 entry is dropped regardless.
                base.Remove(item);
                try
                {
                    this.mDictionary.Remove(key);
                    return true;
                }
                catch
                {
                    base.Add(item);
                    throw;
                }
            }
            return false;
        }

        public bool TryGetValue(TKey3 key, out TValue value)
        {
            return this.mDictionary.TryGetValue(key, out value);
        }

        public virtual TValue this[TKey3 key]
        {
            get { return this.mDictionary[key]; }
            set { this.AddOverrideExisting(value); }
        }

        protected override void AddOverrideExisting(TValue item)
        {
            TKey3 key3 = this.Key3Accessor(item);

            TValue previousValue;
            if (this.mDictionary.TryGetValue(key3, out previousValue))
            {
                this.mDictionary[key3] = item;
                try
                {
                    base.AddOverrideExisting(item);
                }
                catch
                {
                    this.mDictionary[key3] = previousValue;
                    throw;
                }
            }
            else
            {
                // An item stored under the same key1 is replaced, and its old key3 entry dropped.
                TValue replacedValue;
                bool replaces = base.TryGetValue(this.Key1Accessor(item), out replacedValue);
                this.mDictionary[key3] = item;
                try
                {
                    base.AddOverrideExisting(item);
                }
                catch
                {
                    this.mDictionary.Remove(key3);
                    throw;
                }
                if (replaces)
                {
                    this.mDictionary.Remove(this.Key3Accessor(replacedValue));
                }
            }
        }

        public virtual void Add(KeyValuePair<TKey3, TValue> item)
        {
            this.Add(item.Key, item.Value);
        }

        IEnumerator<KeyValuePair<TKey3, TValue>> IEnumerable<KeyValuePair<TKey3, TValue>>.GetEnumerator()
        {
            return this.mDictionary.GetEnumerator();
        }

        public bool Contains(KeyValuePair<TKey3, TValue> item)
        {
            return this.mDictionary.ContainsKey(item.Key);
        }

        public void CopyTo(KeyValuePair<TKey3, TValue>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<TKey3, TValue>>)this.mDictionary).CopyTo(array, arrayIndex);
        }
        public virtual bool Remove(KeyValuePair<TKey3, TValue> item)
        {
            // Removes by value, so the key3 in the pair is not used.
            return this.Remove(item.Value);
        }
        #endregion IDictionary<TKey,TValue> Members

        #region ICollection<TValue> Members
        public override void Add(TValue item)
        {
            this.Add(this.Key3Accessor(item), item);
        }
        public override bool Remove(TValue item)
        {
            return this.Remove(this.Key3Accessor(item));
        }
        #endregion ICollection<TValue> Members

        protected Func<TValue, TKey3> Key3Accessor;
    }
}
