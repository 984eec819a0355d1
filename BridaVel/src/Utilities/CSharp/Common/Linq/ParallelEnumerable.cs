/*
 * Runs a selector over input items on tasks created with the caller's cancellation token, creation
 * options and scheduler. SelectInParallel is lazy: a producer task enumerates the input, starts
 * one task per item and queues it in a blocking collection, while the calling enumerator takes
 * tasks off in input order and yields each result. SelectAllInParallel starts every task at once
 * and blocks until all finish.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;

namespace BridaVel.Utilities.CSharp.Common.Linq
{
    public static class ParallelEnumerable
    {
        /// <summary>
        /// Processes the provided items in parallel according to the number of threads available on this machine.
        /// </summary>
        public static IEnumerable<TOutput> SelectInParallel<TInput, TOutput>(this IEnumerable<TInput> items,
                                                                                Func<TInput, TOutput> selector,
                                                                                CancellationToken cancellationToken,
                                                                                TaskCreationOptions taskCreationOptions,
                                                                                TaskScheduler taskScheduler)
        {
            // Because the method is an iterator, the collection and producer are created only when
            // enumeration starts, and the collection is disposed when the enumerator finishes or
            // is disposed.
            using (var tasks = new BlockingCollection<Task<TOutput>>())
            {
                Task.Factory.StartNew(async () =>
                {
                    try
                    {
                        foreach (var item in items)
                        {
                            TInput value = item;
                            Task<TOutput> task = Task.Factory.StartNew(() => selector(value),
                                                                                cancellationToken,
                                                                                taskCreationOptions,
                                                                                taskScheduler);

                            tasks.Add(task, cancellationToken);

                            // Once at least ProcessorCount tasks are waiting in the queue, the
                            // producer yields before starting the next one.
                            if (tasks.Count >= Environment.ProcessorCount)
                            {
                                await Task.Yield();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception from enumerating the input, or from an Add cancelled by the
                        // token, becomes a faulted task at the end of the queue, so the consumer
                        // rethrows it on reaching that point.
                        var failed = new TaskCompletionSource<TOutput>();
                        failed.SetException(ex);
                        tasks.Add(failed.Task);
                    }
                    finally
                    {
                        // Completing adding in every case lets TryTake return false once the queue
                        // drains, ending the loop below.
                        tasks.CompleteAdding();
                    }
                },
                cancellationToken,
                taskCreationOptions,
                taskScheduler);

                Task<TOutput> currentTask;
                while (tasks.TryTake(out currentTask, Timeout.Infinite, cancellationToken))
                {
                    // Result blocks until that item's task finishes, so results keep input order;
                    // a faulted or cancelled task surfaces here as an AggregateException.
                    yield return currentTask.Result;
                }
            }
        }

        public static TOutput[] SelectAllInParallel<TInput, TOutput>(this IReadOnlyList<TInput> items,
                                                                                Func<TInput, TOutput> selector,
                                                                                CancellationToken cancellationToken,
                                                                                TaskCreationOptions taskCreationOptions,
                                                                                TaskScheduler taskScheduler)
        {
            var tasks = new Task<TOutput>[items.Count];
            for (var i = 0; i < tasks.Length; i++)
            {
                // Copying items[i] into a local gives each lambda its own item; capturing i would
                // let tasks read an index that has already advanced.
                TInput value = items[i];
                tasks[i] = Task.Factory.StartNew(() => selector(value),
                                                          cancellationToken,
                                                          taskCreationOptions,
                                                          taskScheduler);
            }

            // WhenAll returns results in the same order as the tasks array, and an empty list
            // gives an empty array.
            return Task.WhenAll(tasks).Result;
        }
    }
}
