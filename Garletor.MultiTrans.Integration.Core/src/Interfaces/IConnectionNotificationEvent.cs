/*
 * Read-only contract for a connection notification: identifier, server address and credentials.
 */
using System;

namespace Garletor.MultiTrans.Integration.Core.Interfaces {
    public interface IConnectionNotificationEvent {
        string                Id          { get; }
        Uri                   Uri         { get; }
        ICredentials          Credentials { get; }
    }
}
