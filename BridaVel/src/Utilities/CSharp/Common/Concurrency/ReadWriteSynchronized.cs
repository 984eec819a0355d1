/*
 * Wraps a resource so callers pass lambdas that run under a lock. ReadWriteSynchronized uses a
 * ReaderWriterLockSlim, so several Read calls can run together while a Write runs alone;
 * Synchronized takes a Monitor on the resource object itself.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;

namespace BridaVel.Utilities.CSharp.Common.Concurrency
{
    /// <summary>
    /// Wraps an existing object such that lambdas can be called to execute against that object in a synchronized fashion.
    /// This allows callers to ensure proper access to enumerables.
    /// </summary>
    public class ReadWriteSynchronized<T> : IDisposable
    {
        #region Constructors

        /// <summary>
        /// The default ReaderWriterLockSlim uses NoRecursion, so a lambda that calls Read or Write
        /// on the same instance throws LockRecursionException; the second constructor accepts
        /// SupportsRecursion.
        /// </summary>
        public ReadWriteSynchronized(T resource)
        {
            this.mResource = resource;
            this.mLock = new ReaderWriterLockSlim();
        }
        public ReadWriteSynchronized(T resource, LockRecursionPolicy recusionPolicy)
        {
            this.mResource = resource;
            this.mLock = new ReaderWriterLockSlim(recusionPolicy);
        }
        #endregion Constructors

        #region Methods

        [DebuggerStepThrough]
        public void Read(Action<T> action)
        {
            // The lock is entered before the try, so the finally only exits a lock that is
            // actually held.
            this.mLock.EnterReadLock();
            try
            {
                action(this.mResource);
            }
            finally
            {
                this.mLock.ExitReadLock();
            }
        }

        [DebuggerStepThrough]
        public TReturn Read<TReturn>(Func<T, TReturn> func)
        {
            this.mLock.EnterReadLock();
            try
            {
                return func(this.mResource);
            }
            finally
            {
                this.mLock.ExitReadLock();
            }
        }

        [DebuggerStepThrough]
        public void Write(Action<T> action)
        {
            this.mLock.EnterWriteLock();
            try
            {
                action(this.mResource);
            }
            finally
            {
                this.mLock.ExitWriteLock();
            }
        }

        [DebuggerStepThrough]
        public TResult Write<TResult>(Func<T, TResult> func)
        {
            this.mLock.EnterWriteLock();
            try
            {
                return func(this.mResource);
            }
            finally
            {
                this.mLock.ExitWriteLock();
            }
        }

        #endregion Methods

        private ReaderWriterLockSlim mLock;
        private T mResource;

        #region IDisposable Support

        /// <summary>
        /// The lock is disposed first, so any later Read or Write throws ObjectDisposedException;
        /// the resource is disposed only if it implements IDisposable, since using on null does
        /// nothing.
        /// </summary>
        public void Dispose()
        {
            this.mLock.Dispose();
            using (this.mResource as IDisposable)
            {
            }
        }

        #endregion IDisposable Support
    }

    [DebuggerDisplay("{Resource}")]
    public struct Synchronized<T> where T : class
    {
        private T Resource { get; set; }

        public Synchronized(T Resource)
            : this()
        {
            this.Resource = Resource;
        }

        #region Methods

        [DebuggerStepThrough]
        public void Do(Action<T> action)
        {
            // Locks on the resource itself, so other code locking that object also waits, and
            // struct copies share the lock; a default struct has a null Resource, and lock then
            // throws ArgumentNullException.
            lock (this.Resource)
            {
                action(this.Resource);
            }
        }

        [DebuggerStepThrough]
        public TReturn Do<TReturn>(Func<T, TReturn> func)
        {
            lock (this.Resource)
            {
                return func(this.Resource);
            }
        }
        #endregion Methods
    }
}
