/*
 * Runs queued jobs one at a time on a single BackgroundWorker, highest priority first, and then
 * runs each finished job's completion callback on the thread that receives the worker's progress
 * reports. Add queues a job under the queue lock, sets the wait handle and starts the worker if
 * none is running. The worker takes jobs from the head of the queue, executes each one, stores it
 * in the completed list and reports progress, and the progress handler empties that list. The
 * manual-reset event lets an idle worker sleep until Add or Cancel sets it.
 */
namespace BridaVel.Utilities.CSharp.Common.Scheduler
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Threading;

    public class Scheduler<T>:IDisposable
    {
        /// <summary>
        /// Kept sorted by descending priority and guarded by locking on itself; the same lock also
        /// covers the reset of the wait handle.
        /// </summary>
        List<Job<T>> mQueue;
        List<Job<T>> mCompleted;
        BackgroundWorker mWorkerThread;
        ManualResetEvent mWaitHandle;
      
        public Scheduler()
        {
            mQueue = new List<Job<T>>();
            mCompleted = new List<Job<T>>();
            mWaitHandle = new ManualResetEvent(false);
            mWorkerThread = null;
            OnException = null;
        }

        /// <summary>
        /// Add a job to be executed. Returns instantly. The job will be inserted before the job with a lower priority.
        /// </summary>
        /// <param name="job">The job containing the target and Execute / Complete methods.</param>
        public void Add(Job<T> job)
        {
            lock (mQueue)
            {
                // Finds the first job with a strictly lower priority, so jobs of equal priority
                // stay in arrival order: adding priority 3 to [5, 3, 1] lands at index 2, giving
                // [5, 3, 3, 1].
                var insertIndex = mQueue.FindIndex(j => j.Priority < job.Priority);
                if (insertIndex == -1)
                    mQueue.Add(job);
                else
                    mQueue.Insert(insertIndex, job);
                // Set inside the lock so it cannot interleave with PickNext resetting the handle
                // for an empty queue, which would leave the worker asleep while work is pending.
                mWaitHandle.Set();
                CheckWorker();
            }
        }

        public void Remove(Predicate<T> match)
        {
            lock (mQueue)
            {
                mQueue.RemoveAll(job => match(job.Target));
            }
        }

        public void Cancel()
        {
            // Wakes a waiting worker so its loop can see the cancellation request and exit.
            mWaitHandle.Set();
            if (mWorkerThread != null)
            {
                mWorkerThread.CancelAsync();
                mWorkerThread = null;
            }
        }

        public void Dispose()
        {
            Cancel();
        }

        public Action<Exception> OnException { get; set; }

        void CheckWorker()
        {
            if (mWorkerThread == null)
            {
                mWorkerThread = new BackgroundWorker();
                mWorkerThread.WorkerReportsProgress = true;
                mWorkerThread.WorkerSupportsCancellation = true;
                mWorkerThread.DoWork += DoWork;
                mWorkerThread.ProgressChanged += ProgressChanged;
                mWorkerThread.RunWorkerAsync();
            }
        }

        #region Methods invoked in an arbitrary thread.

        /// <summary>
        /// If a job's Execute throws, the exception goes to OnException on this worker thread and
        /// the job never reaches the completed list, so its Completed callback does not run.
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            var worker = sender as BackgroundWorker;
            while (!worker.CancellationPending)
            {
                var job = PickNext();
                if (job != null)
                {
                    try
                    {
                        job.DoExecute();
                        AddCompleted(job);
                        worker.ReportProgress(0);
                    }
                    catch (Exception ex)
                    {
                        if (OnException != null)
                            OnException(ex);
                    }
                }
                else
                {
                    //Wait for next object.
                    mWaitHandle.WaitOne();
                }
            }
        }

        Job<T> PickNext()
        {
            lock (mQueue)
            {
                //Execute next item in the queue.
                Job<T> job = null;
                if (mQueue.Count > 0)
                {
                    //Pick up next child.
                    job = mQueue[0];
                    mQueue.RemoveAt(0);
                }
                else
                {
                    mWaitHandle.Reset();
                }
                return job;
            }
        }
        #endregion

        #region Methods processed in the thread that has initiated the call.

        private void AddCompleted(Job<T> job)
        {
            lock (mCompleted)
            {
                mCompleted.Add(job);
            }
        }

        /// <summary>
        /// Runs on the thread that ReportProgress marshals to. Every job gathered since the last
        /// report is completed and the list is cleared, and a failing callback doesn't stop the
        /// remaining ones.
        /// </summary>
        void ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lock (mCompleted)
            {
                foreach (var job in mCompleted)
                {
                    try
                    {
                        job.DoCompleted();
                    }
                    catch (Exception ex)
                    {
                        if (OnException != null)
                            OnException(ex);
                    }
                }
                mCompleted.Clear();
            }
        }
 
        #endregion
    }
}
