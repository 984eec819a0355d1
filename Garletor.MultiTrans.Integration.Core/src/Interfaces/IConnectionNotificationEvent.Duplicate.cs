/*
 * Identifies a connection by an id, a server URI and credentials.
 */
using System;
namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IConnectionNotificationEvent
    {
        string Id { get; }
        Uri Uri { get; }
        ICredentials Credentials { get; }
    }
}
