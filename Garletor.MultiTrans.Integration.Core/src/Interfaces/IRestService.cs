/*
 * Lists the calls made to the workflow server: create and list projects, get tasks, get a task's
 * package for a folder, and authenticate a user. GetPackage is the only member that returns a
 * Task; the others return their results directly.
 */
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Requests;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task;
using System.Collections.Generic;
using System.Threading.Tasks;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server;

namespace Garletor.MultiTrans.Integration.Core.Interfaces
{
    public interface IRestService
    {
        bool CreateProject(CreateProjectRequest data);
        List<Project> GetProjects();
        Tasks GetTasks();
        Task<SimpleBooleanCallResponse> GetPackage(string taskId, string folder);

        IAuthentication AuthenticateUser(string username, string password);
    }
}
