/*
 * Connection that also exposes a search-API client session.
 */
using MultiTrans.SearchAPI;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface ISessionConnection : IConnection
    {
        ClientSession ClientSession { get; }
    }
}
