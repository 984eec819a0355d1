using System;
using System.Collections.Concurrent;

namespace BridaVel.Utilities.CSharp.Common.Pooling
{
    /// <summary>
    /// A simple class for keeping a pool of object instances that are costly to create to guarantee
    /// that expensively instantiated objects are reused rather than discarded.
    /// </summary>
    /// <typeparam name="T">Type of objects to manage.</typeparam>
    public class ObjectPool<T> : IDisposable where T : class
    {
        private Func<T> mFactory;

        /// <summary>
        /// Zero by default, so until this is set every returned object goes to the weak overflow
        /// list and may be collected.
        /// </summary>
        public int ReservedCapacity { get; set; }

        private ConcurrentBag<T> mReserved = new ConcurrentBag<T>();
        /// <summary>
        /// Weak references let the garbage collector free surplus objects, so Get may find dead
        /// entries here.
        /// </summary>
        private ConcurrentBag<WeakReference> mOverflow = new ConcurrentBag<WeakReference>();

        /// <summary>
        /// Initializes a new instance of this class with callback for instantiating objects when necessary.
        /// </summary>
        /// <param name="factory">Callback function for instantiating a new object instance when the pool is empty.</param>
        public ObjectPool(Func<T> factory)
        {
            mFactory = factory;
        }

        /// <summary>
        /// Disposes all IDisposable instances contained in this pool. The reserved instances are disposed first and 
        /// overflow instances are disposed second.
        /// In terms of how the pool is set up and managed, reserved is the preferred set of instances, overflow is the
        /// fall back. The collection of reserved instances can hold a limited number of instances, while the overflow 
        /// collection has unlimited capacity and holds its instances through weak references.
        /// </summary>
        public void Dispose()
        {
            T obj;
            while (mReserved.TryTake(out obj))
            {
                try
                {
                    // Disposes the object only if it implements IDisposable; exceptions are
                    // swallowed so one failing object does not stop the rest from being disposed.
                    using (obj as IDisposable) { }
                }
                catch (Exception)
                {
                }
            }

            WeakReference weakRef;
            while (mOverflow.TryTake(out weakRef))
            {
                try
                {
                    // Target is null for collected objects, and a using block on null does
                    // nothing.
                    using (weakRef.Target as IDisposable) { }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Checks out an instance of an object of type T from object pool and passes it to 
        /// specified action. After the action is performed, the object is immediately returned 
        /// back to the pool.
        /// </summary>
        /// <param name="action">What to do with the object checked out from the pool.</param>
        public void Do(Action<T> action)
        {
            T item = Get();
            action(item);
            // Put is skipped if the action throws, so that object is not returned to the pool.
            Put(item);
        }

        /// <summary>
        /// If the requested object is not available in reserved list it is searched in overflow. The 
        /// later operation is much slower compared to the previous one; therefore the reserved list
        /// is checked first.
        /// </summary>
        public T Get()
        {
            T obj = default(T);
            // Dead weak references are thrown away during the search, so the overflow list shrinks
            // as it is searched.
            if (mReserved.TryTake(out obj)) return obj;
            WeakReference weakRef;
            while (mOverflow.TryTake(out weakRef)) if ((obj = weakRef.Target as T) != null) break;
            // If there is no object instances found in either one of the lists, use callback function to instantiate a new object
            return obj ?? mFactory();
        }

        /// <summary>
        /// Checks the object back into the pool. The object is first put to reserved list if there is enough space
        /// there. If not, it is put to overflow list as a weak reference.
        /// </summary>
        public void Put(T obj)
        {
            // Count and Add are separate steps, so concurrent calls can push the reserved list
            // slightly past ReservedCapacity.
            if (mReserved.Count < ReservedCapacity) mReserved.Add(obj);
            else mOverflow.Add(new WeakReference(obj));
        }
    }
}
