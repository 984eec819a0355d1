/*
 * Exposes one connection, read-only.
 */
namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IViewController
    {
        IConnection Connection { get;   }
    }
}
