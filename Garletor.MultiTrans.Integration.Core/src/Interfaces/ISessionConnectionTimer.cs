/*
 * Raises System.Timers elapsed events. Dispose is declared without IDisposable, so a using
 * statement cannot wrap this type.
 */
using System;
using System.Timers;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface ISessionConnectionTimer
    {

        event EventHandler<ElapsedEventArgs> OnElapsedTime;

        void Dispose();
    }
}
