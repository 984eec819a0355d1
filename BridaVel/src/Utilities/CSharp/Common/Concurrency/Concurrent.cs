using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;

namespace BridaVel.Utilities.CSharp.Common.Concurrency
{
    /// <summary>
    /// Wraps an existing object such that Dos can be queued to execute on that method sequentially.
    /// </summary>
    public class Concurrent<T> : IDisposable
    {
        private object mLock = new object();
        private ConcurrentQueue<Action<T>> mQueue = new ConcurrentQueue<Action<T>>();
        private T mObj;
        private volatile bool mIsDisposed;


        public Concurrent(T obj)
        {
            this.mObj = obj;
        }

        public Task DoAsync(Action<T> action)
        {
            if (this.mIsDisposed)
            {
                throw new ObjectDisposedException(this.GetType().FullName);
            }
            this.mQueue.Enqueue(action);
            // Each call starts a worker, but only one drains the queue at a time; the task
            // returned may finish before this action runs if another worker already holds the
            // lock.
            return Task.Factory.StartNew(this.ProcessActions);
        }

        private void ProcessActions()
        {
            // TryEnter rather than Enter: a worker that finds the lock taken leaves, since the
            // holder keeps dequeuing until the queue is empty.
            while (!this.mQueue.IsEmpty && Monitor.TryEnter(this.mLock))
            {
                try
                {
                    Action<T> action;
                    while (this.mQueue.TryDequeue(out action))
                    {
                        action(this.mObj);
                    }
                }
                finally
                {
                    Monitor.Exit(this.mLock);
                }
            }
        }

        #region IDisposable Support

        public void Dispose()
        {
            this.mIsDisposed = true;
            // Runs what is queued on the calling thread before the wrapped object is disposed,
            // after waiting for any worker that holds the lock.
            lock (this.mLock)
            {
                this.ProcessActions();
                using (this.mObj as IDisposable)
                {
                }
            }
        }

        #endregion IDisposable Support
    }
}
