/*
 * Composite format strings for query strings, e.g. GetPackageForTask with 12 and abc gives
 * taskID=12&token=abc.
 */
namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Constants
{
    public class QueryFormats
    {
        public const string Token = "token={0}";
        public const string GetPackageForTask = "taskID={0}&token={1}";
    }
}
