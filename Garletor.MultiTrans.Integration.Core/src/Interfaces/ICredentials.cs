/*
 * Mutable user name and password; separate from System.Net.ICredentials despite the shared name.
 */
namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface ICredentials
    {
        string UserName { get; set; }
        string Password { get; set; }
    }
}
