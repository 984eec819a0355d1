/*
 * Pairs a success flag with a string; WorkflowService.GetPackage puts the saved file path there on
 * success and an error message otherwise.
 */
namespace Garletor.MultiTrans.Integration.Core.Services.Workflow.Server
{
    public class SimpleBooleanCallResponse
    {
        public SimpleBooleanCallResponse(bool isSuccesful, string response)
        {
            IsSuccesful = isSuccesful;
            Response = response;
        }

        public bool IsSuccesful { get; set; }
        public string Response { get; set; }
    }
}
