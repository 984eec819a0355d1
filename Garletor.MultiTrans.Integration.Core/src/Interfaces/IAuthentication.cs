/*
 * Holds the outcome of a login: token, success flag and message, all settable.
 */
namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IAuthentication
    {
        string Token { get; set; }
        bool SuccessfulLogin { get; set; }
        string Message { get; set; }
    }
}
