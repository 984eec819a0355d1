/*
 * Immutable carrier of a connection's identifier, server Uri and credentials. All three are set
 * once in the constructor and exposed only through getters defined by
 * IConnectionNotificationEvent.
 */
using System;
using Garletor.MultiTrans.Integration.Core.Interfaces;

namespace Garletor.MultiTrans.Integration.Core.Events {
    public class ConnectionNotificationEvent : IConnectionNotificationEvent {
        public ConnectionNotificationEvent(string id, Uri uri, ICredentials credentials) {
            Id          = id;
            Uri         = uri;
            Credentials = credentials;
        }

        public string                Id          { get; }
        public Uri                   Uri         { get; }
        public ICredentials          Credentials { get; }
    }
}
