/*
 * Captures a TaskScheduler once, for the thread that calls Initialize, so later code can queue
 * tasks onto that thread through Current. Current throws until Initialize has run.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BridaVel.Utilities.CSharp.Common.UIContextSync
{
    public class UIContext
    {
        private static TaskScheduler mCurrent;

        public static TaskScheduler Current
        {
            get 
            {
                if (mCurrent == null)
                    throw new System.Exception("UIContext is not initialized! It should be initialized from the main UI thread.");
                return mCurrent;
            }
        }

        public static void Initialize()
        {
            if (mCurrent == null)
            {
                // If the thread has no context, a plain SynchronizationContext is installed, and
                // its scheduler posts work to the thread pool instead of back to this thread.
                if(SynchronizationContext.Current==null)
                    SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
                mCurrent = TaskScheduler.FromCurrentSynchronizationContext();
            }
        }
    }
}
