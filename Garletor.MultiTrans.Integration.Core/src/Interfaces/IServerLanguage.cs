/*
 * A server language, known by both a string code and an integer id.
 */
namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IServerLanguage
    {
        string Code { get; }
        int Id { get; }
    }
}
