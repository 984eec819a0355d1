namespace BridaVel.Utilities.CSharp.Common.Scheduler
{
    using System;

    public class Job<T>
    {
        /// <summary>
        /// Execute and Completed receive this target; either may be null, in which case the call
        /// does nothing.
        /// </summary>
        public T Target { get; private set; }
        public Action<T> Execute { get; private set; }
        public Action<T> Completed { get; private set; }
        /// <summary>
        /// Higher values run first; it is read only when the job is added, so later changes do not
        /// reorder the queue.
        /// </summary>
        public int Priority { get; set; }

        /// <summary>
        /// Construction of a new job instance.
        /// </summary>
        /// <param name="target">The target instance that will be executed.</param>
        /// <param name="execute">Action that will be invoked in the execution thread.</param>
        /// <param name="completed">Action that will be invoked synchronously on invocation of 'DoCompleted' (f.e. to update internal state).</param>
        /// <param name="priority">The priority of execution dictates the order in which it is executed.</param>
        public Job(T target, Action<T> execute, Action<T> completed=null, int priority=0)
        {
            Target = target;
            Execute = execute;
            Completed = completed;
            Priority = priority;
        }

        public void DoExecute()
        {
            if(Execute!=null)
                Execute(Target);
        }

        public void DoCompleted()
        {
            if (Completed != null)
                Completed(Target);
        }
    }
}
