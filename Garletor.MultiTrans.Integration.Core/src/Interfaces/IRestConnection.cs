/*
 * Connection that also exposes a REST token and an IRestService.
 */
namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IRestConnection : IConnection
    {
        string RestToken { get;}
        IRestService RestService { get; }
    }
}
