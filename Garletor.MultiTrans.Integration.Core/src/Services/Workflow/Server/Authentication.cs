/*
 * Holds the outcome of a login attempt, as filled by WorkflowService.AuthenticateUser: a token on
 * success, otherwise a failure flag and a message.
 */
using Garletor.MultiTrans.Integration.Core.Interfaces;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server
{
    public class Authentication : IAuthentication
    {
        public string Token { get; set; }
        public bool SuccessfulLogin { get; set; }
        public string Message { get; set; }
    }
}
