/*
 * Runs tasks on its own threads at a fixed ThreadPriority, with one shared instance each for
 * above-normal, below-normal and lowest priority. LongRunning tasks get a thread each. Other tasks
 * pass through a queue that holds one task and is served by pooled threads, which are added when
 * adding to the queue stalls; surplus threads exit after idling. A ThreadLocal context marks each
 * scheduler thread, so inlining is limited to those threads and Dispose can join them all.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using BridaVel.Utilities.CSharp.Common.Concurrency;
using Task = System.Threading.Tasks.Task;

namespace BridaVel.Utilities.CSharp.Common.Threading.Tasks.Schedulers
{
	public class PriorityScheduler : TaskScheduler, IDisposable
	{
		public class SchedulingOptions
		{
			/// <summary>
			/// Defaults: wait 1s for the queue before adding a thread, let an idle surplus thread
			/// exit after 30s, aim for one thread per processor, and cap the pool at 256 or at the
			/// processor count if that is larger.
			/// </summary>
			public readonly TimeSpan IncreasePoolTimeout = TimeSpan.FromSeconds(1);
			public readonly TimeSpan KillThreadTimeout = TimeSpan.FromSeconds(30);
			public readonly int OptimalThreadCount = Environment.ProcessorCount;
			public readonly int MaxThreadCount = Math.Max(256, Environment.ProcessorCount);

			public SchedulingOptions()
			{
			}

			public SchedulingOptions(TimeSpan increasePoolTimeout,TimeSpan killThreadTimeout,
				int optimalThreadCount,int maxThreadCount)
			{
				IncreasePoolTimeout = increasePoolTimeout;
				KillThreadTimeout = killThreadTimeout;
				OptimalThreadCount = optimalThreadCount;
				MaxThreadCount = maxThreadCount;
			}



		}

		private class ThreadContext
		{
			public Thread Thread;
			public volatile Task ExecutingTask;
		}

		public static PriorityScheduler AboveNormal;
		public static PriorityScheduler BelowNormal;
		public static PriorityScheduler Lowest;

		static PriorityScheduler()
		{

			Reset(new SchedulingOptions());
		}

		/// <summary>
		/// Disposing the old instances joins their threads before the replacements are published.
		/// </summary>
		internal static void Reset(SchedulingOptions options)
		{
			if (AboveNormal != null) AboveNormal.Dispose();
			if (BelowNormal != null) BelowNormal.Dispose();
			if (Lowest != null) Lowest.Dispose();

			AboveNormal = new PriorityScheduler(ThreadPriority.AboveNormal,options);
			BelowNormal = new PriorityScheduler(ThreadPriority.BelowNormal,options);
			Lowest = new PriorityScheduler(ThreadPriority.Lowest,options);
		}



		/// <summary>
		/// With capacity 1, at most one task waits, and a second add fails until a pool thread
		/// takes the first; RunTaskInPool grows the pool on these failures.
		/// </summary>
		private readonly BlockingCollection<Task> _pooledTasks = new BlockingCollection<Task>(1);
		/// <summary>
		/// trackAllValues lets Dispose enumerate the context of every thread that registered.
		/// </summary>
		private readonly ThreadLocal<ThreadContext> _threadContexts = new ThreadLocal<ThreadContext>(trackAllValues: true);

		private readonly Synchronized<List<Thread>> _threadPool = new Synchronized<List<Thread>>(new List<Thread>());
		internal volatile int _runningPoolThreadCount;
		public SchedulingOptions Options { get; private set; }

		public int RunningPoolThreadCount { get { return _runningPoolThreadCount; } }

		public ThreadPriority Priority { get; private set; }

		public PriorityScheduler(ThreadPriority priority, SchedulingOptions options)
		{
			Priority = priority;
			Options = options;
		}

		protected override IEnumerable<Task> GetScheduledTasks()
		{
			return _pooledTasks.ToArray();
		}

		protected override void QueueTask(Task task)
		{
			if ((task.CreationOptions & TaskCreationOptions.LongRunning) != 0)
				RunTaskInOwnThread(task);
			else
				RunTaskInPool(task);
		}

		private void RunTaskInOwnThread(Task task)
		{
			CreateAndStartThread(() =>
			{
				_threadContexts.Value.ExecutingTask = task;
				TryExecuteTask(task);
			}, "LongRunnning priority thread.");
		}

		private void RunTaskInPool(Task task)
		{
			if (_runningPoolThreadCount == 0)
				CreatePooledThread();

			// Add to queue:
			if (_pooledTasks.TryAdd(task))
				return;

			// If failed to add to the queue (because it's full) first try to yield:
			YieldCurrentTask();
			// A second attempt after the first add failed.
			if (_pooledTasks.TryAdd(task))
				return;

			// While not all hardware threads are used:
			while (_runningPoolThreadCount < Options.OptimalThreadCount)
			{

				// If failed twice then try to create a new thread:
				CreatePooledThread();
				// Below OptimalThreadCount, each failed add creates a thread and retries at once.
				// After that, each IncreasePoolTimeout spent waiting adds one thread, up to
				// MaxThreadCount. For example, on 8 cores up to 8 threads can appear at once, then
				// at most one per second up to 256.
				if (_pooledTasks.TryAdd(task))
					return;
			}

			// If still failed, try to add the task with time-out:
			while (!_pooledTasks.TryAdd(task, Options.IncreasePoolTimeout))
			{
				// Create a new thread:
				if (_runningPoolThreadCount < Options.MaxThreadCount)
					CreatePooledThread();
			}
		}

		private static void YieldCurrentTask()
		{

			Task.Yield().GetAwaiter().GetResult();
		}

		private void CreatePooledThread()
		{

			// Counted before the thread starts, so concurrent callers already see it in their
			// checks.
			Interlocked.Increment(ref _runningPoolThreadCount);
			var thread = CreateAndStartThread(() =>
			{
				ExecuteTasksWhileNotTimedOut();
				_threadPool.Do(threads => threads.Remove(Thread.CurrentThread));
				Interlocked.Decrement(ref _runningPoolThreadCount);
			}, "Pooled priority thread.");

			_threadPool.Do(threads => threads.Add(thread));
		}

		private void ExecuteTasksWhileNotTimedOut()
		{
			var threadContext = _threadContexts.Value;
			while (true)
			{
				// Read before the wait. After an idle KillThreadTimeout, a thread exits only if
				// the pool was above OptimalThreadCount at that point, or once adding is complete
				// and the queue is empty. Threads at or below the optimum keep waiting until
				// Dispose.
				var isThreadExcessive = _runningPoolThreadCount > Options.OptimalThreadCount;
				if (_pooledTasks.TryTake(out var task, Options.KillThreadTimeout))
				{
					threadContext.ExecutingTask = task;
					TryExecuteTask(task);
					threadContext.ExecutingTask = null;
				}
				else if (isThreadExcessive || _pooledTasks.IsCompleted)
					break;
			}
		}

		private Thread CreateAndStartThread(Action taskRunner, string name)
		{
			var thread = new Thread(() =>
			{
				RegisterCurrentThread();
				try
				{
					taskRunner();
				}
				finally
				{
					UnregisterCurrentThread();
				}
			}) { Name = name, Priority = Priority, IsBackground = true };

			thread.Start();
			return thread;
		}

		private void RegisterCurrentThread()
		{
			_threadContexts.Value = new ThreadContext { Thread = Thread.CurrentThread };
		}

		private void UnregisterCurrentThread()
		{
			// A null value marks a finished thread, and Dispose skips these.
			_threadContexts.Value = null;
		}

		protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued)
		{
			// IsValueCreated is checked first, so reading Value doesn't create an entry for a
			// foreign thread; foreign threads and already queued tasks are refused.
			if (taskWasPreviouslyQueued || !_threadContexts.IsValueCreated || _threadContexts.Value == null)
				return false;	// Allow to execute tasks only on own threads.

			return TryExecuteTask(task);
		}

		public void Dispose()
		{
			// Adding stops first. Pooled threads then find the queue completed and exit, so the
			// joins below end once running tasks finish.
			_pooledTasks.CompleteAdding();
			foreach (var thread in _threadContexts.Values)
				if (thread != null)
					thread.Thread.Join();

			_threadContexts.Dispose();
			_pooledTasks.Dispose();
		}
	}
}
