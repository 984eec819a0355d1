/*
 * Wraps a repeating System.Timers.Timer that starts as soon as it is built and re-raises each
 * Elapsed tick as OnElapsedTime with the original sender and arguments; Dispose unhooks, stops and
 * releases it.
 */
using System;
using System.Timers;
using Garletor.MultiTrans.Integration.Core.Interfaces;

namespace Garletor.MultiTrans.Integration.Core.Services.Providers
{
    public class SessionConnectionTimer : ISessionConnectionTimer
    {
        private readonly Timer _timer;

        private const double DefaultInterval = 60000;

        public SessionConnectionTimer(double interval = DefaultInterval)
        {
            // A zero or negative interval falls back to 60000 ms, so -5 becomes one minute.
            if (interval <= 0)
            {
                interval = DefaultInterval;
            }
            _timer = new Timer {Interval = interval};
            _timer.Elapsed += Timer_Elapsed;
            _timer.Start();

        }

        public event EventHandler<ElapsedEventArgs> OnElapsedTime;

        private void Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Ticks with no subscriber are dropped.
            OnElapsedTime?.Invoke(sender, e);
        }

        public void Dispose()
        {
            if (_timer != null)
            {
                _timer.Elapsed -= Timer_Elapsed;
                _timer.Stop();
                _timer.Dispose();
            }
        }
    }
}
