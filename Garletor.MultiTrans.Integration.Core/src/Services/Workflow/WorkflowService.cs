using Newtonsoft.Json;
using NLog;
using Garletor.MultiTrans.Integration.Core.Extensions;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Constants;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Requests;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Project.Responses;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using Project = Garletor.MultiTrans.Integration.Core.Services.Workflow.Server.Task.Project;

namespace Garletor.MultiTrans.Integration.Core.Services.Workflow
{
    /// <summary>
    /// Wraps the workflow server's REST calls; every call except sign-in appends the connection's
    /// current token to the query string.
    /// </summary>
    public class WorkflowService : IRestService
    {
        private readonly IRestConnection _connection;
        
        public WorkflowService(IRestConnection connection)
        {
            _connection = connection;
        }

        public WorkflowService(IRestConnection connection, string serverAddress)
        {
            _connection = connection;
            // The address is stored in a static field, so it changes the server for every
            // RestUtils call in the process, not just this instance.
            RestUtils.FlowApiDomain = serverAddress;
        }

        #region Authentication

        /// <summary>
        /// Never returns null; failure is reported through SuccessfulLogin and Message.
        /// </summary>
        public IAuthentication AuthenticateUser(string username, string password)
        {
            var request = new AuthenticateUserRequest
            {
                Username = username,
                Password = password
            };

            var response = RestUtils.PostCall<GenericResponse>(request, RestPoint.AuthenticateUser);

            if (response != null)
            {
                // A token comes back as a bare string result; any other shape on a 200 is treated
                // as an error body or a failed request.
                if (response.Status == (int)ResponseStatus.Success && response.Result.GetType().Name == "String")
                {
                    return new Authentication { Token = response.Result.ToString(), SuccessfulLogin = true };
                }

                if (GetConcreteType<BadResponse>(response.Result, out var badResponse))
                {
                    return new Authentication { Message = badResponse?.Message, SuccessfulLogin = false };
                }
            }

            // Reached when the call failed, returned nothing, or the result was neither a token
            // nor an error body.
            return new Authentication { SuccessfulLogin = false, Message = StringResources.ErrorInRequest };
        }

        #endregion

        #region Project 
        /// <summary>
        /// Returns true only on a 200 whose result reads as a ProjectResponse; an error body and a
        /// failed call both give false.
        /// </summary>
        public bool CreateProject(CreateProjectRequest data)
        {
            var query = $"token={_connection.RestToken}";

           
            var response = 
                RestUtils.PostCall<GenericResponse>(data, RestPointGroup.Project, RestPoint.CreateProject, query);


            if (response != null)
            {
                if (response.Status == (int)ResponseStatus.Success && GetConcreteType<ProjectResponse>(response.Result, out _))
                {
                    return true;
                }
                else if (GetConcreteType<BadResponse>(response.Result, out var badResponse))
                {
                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Failures give an empty list rather than null, so callers cannot tell "no projects" from
        /// an error.
        /// </summary>
        public List<Project> GetProjects()
        {
            var query = $"token={_connection.RestToken}";

            var response = RestUtils.GetCall<GenericResponse>(RestPointGroup.Project, RestPoint.GetProjects, query);

            if (response != null)
            {
                if (response.Status == (int)ResponseStatus.Success && GetConcreteType<List<Project>>(response.Result, out var result))
                {
                    return result;
                }
                else if (GetConcreteType<BadResponse>(response.Result, out var badResponse))
                {
                    return new List<Project>();
                }
                
            }

            return new List<Project>();

        }
        #endregion

        #region Task

        /// <summary>
        /// Always returns a fresh list; a failed call simply leaves it empty.
        /// </summary>
        public Tasks GetTasks()
        {
            var taskList = new Tasks();
            var query = $"token={_connection.RestToken}";

            var response = RestUtils.GetCall<GenericResponse>(RestPointGroup.Task, RestPoint.GetTasks, query);
            if (response != null && response.Status == (int)ResponseStatus.Success &&
                GetConcreteType<Tasks>(response.Result, out var result))
            {
                taskList.TaskList.AddRange(result.TaskList);
            }

            return taskList;
        }

        public Tasks GetActiveTasks()
        {
            var tasks = new Tasks();
            var allTasks = GetTasks();
            // Keeps only tasks whose status is exactly "Active" (case-sensitive) and that have a
            // package ready to download.
            tasks.TaskList.AddRange(allTasks.TaskList.Where(t => t.TaskStatus == "Active" && t.StudioPackageAvailable));
            return tasks;
        }
        
        public async Task<SimpleBooleanCallResponse> GetPackage(string taskId, string folder)
        {
            var client = RestUtils.GetClient();

            var query = $"taskID={taskId}&token={_connection.RestToken}";
            var fullQuery = RestUtils.GetFullQuery(RestPointGroup.Task,RestPoint.GetStudioPackage,query);

            // Reading headers first lets the content type decide whether the body is a file or an
            // error reply.
            using (var httpResponse = await client.GetAsync(fullQuery, HttpCompletionOption.ResponseHeadersRead))
            {
                if (httpResponse.Content.Headers.ContentType?.MediaType.Equals(new MediaTypeHeaderValue("application/octet-stream").MediaType) == true)
                {
                    var data = await httpResponse.Content?.ReadAsByteArrayAsync();

                    // The server-supplied file name can hold relative segments or a rooted path,
                    // so the combined path is checked before anything is written.
                    var fullFileName = System.IO.Path.Combine(folder, httpResponse.Content?.Headers.ContentDisposition.FileName.Trim('"'));
                    if (!IsInsideFolder(folder, fullFileName))
                    {
                        return new SimpleBooleanCallResponse(false, StringResources.GenericError);
                    }
                    try
                    {
                        // A throwaway create-and-delete turns permission or path errors into a
                        // message naming the file before the real write.
                        TestFilePathAccessibility(fullFileName);
                    }
                    catch (Exception ex)
                    { 
                        return new SimpleBooleanCallResponse(false, "Error occurred when creating the file '" + fullFileName + "' \r\n" + ex.Message + " \r\n" + ex.InnerException?.Message);
                    }
                    try
                    {
                        System.IO.File.WriteAllBytes(fullFileName, data);
                    }

                    catch (Exception ex)
                    {
                        return new SimpleBooleanCallResponse(false, ex.Message + " \r\n" + ex.InnerException?.Message);
                    }
                    return new SimpleBooleanCallResponse(true, fullFileName);
                }
                else // Something went wrong, let's see what
                {
                    // Any non-file reply is read as a GenericResponse; a BadResponse message wins,
                    // otherwise the description is shown.
                    var errorResponse = httpResponse.Content.ReadAsAsync<GenericResponse>().Result;
                    var message = StringResources.GenericError;
                    if (errorResponse != null)
                    {
                        message = GetConcreteType<BadResponse>(errorResponse.Result, out var badResponse) ? badResponse.Message : errorResponse.Description;
                    }
                    return new SimpleBooleanCallResponse(false, message);
                }
            }
            
        }

        /// <summary>
        /// Returns the raw response, so the caller must check the status and dispose it.
        /// </summary>
        public HttpResponseMessage SendPackage(SendReturnPackageRequest data)
        {
            HttpClient client = RestUtils.GetClient();

            string query = $"token={_connection.RestToken}";
            string relativePath =  RestUtils.GetFullQuery(RestPointGroup.Task, RestPoint.UpdateTaskWithPackage, query);

            var body = new StringContent(JsonConvert.SerializeObject(data), Encoding.UTF8);
            body.Headers.ContentType = new MediaTypeHeaderValue("application/json");
            
            return client.PutAsync(relativePath, body).Result;
        }
        #endregion
        
        #region Extension method

        /// <summary>
        /// Round-trips the loosely typed result through JSON to reinterpret it as T. Unknown fields
        /// are ignored, so an unrelated object can still come back as a non-null T; a parse failure
        /// is logged and gives false.
        /// </summary>
        public bool GetConcreteType<T>(object input, out T result)
        {
            result = default;

            var stringReponse = JsonConvert.SerializeObject(input);
            try
            {
                result = JsonConvert.DeserializeObject<T>(stringReponse,
                    new JsonSerializerSettings
                        {
                            MissingMemberHandling = MissingMemberHandling.Ignore, 
                            NullValueHandling = NullValueHandling.Ignore
                            
                }
                    );
            
            }
            catch (Exception e)
            {
                LogManager.GetCurrentClassLogger().Error(e,
                    $"The object is an unexpected type and can't be deserialized.");
            }

            return result != null;
        }
        #endregion

        #region Helpers

        private static bool IsInsideFolder(string folder, string filePath)
        {
            // An empty folder means the working directory. The trailing separator stops "C:\out"
            // from matching "C:\outside\x".
            var basePath = System.IO.Path.GetFullPath(string.IsNullOrEmpty(folder) ? "." : folder)
                .TrimEnd(System.IO.Path.DirectorySeparatorChar, System.IO.Path.AltDirectorySeparatorChar)
                + System.IO.Path.DirectorySeparatorChar;
            var fullPath = System.IO.Path.GetFullPath(filePath);
            // The path must be strictly longer so the folder itself is not accepted as a file
            // name; the comparison ignores case, as Windows paths do.
            return fullPath.Length > basePath.Length &&
                   fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private static void TestFilePathAccessibility(string filePath)
        {
            System.IO.FileStream stream = System.IO.File.Create(filePath);
            stream.Close();
            stream.Dispose();
            // The pauses add two seconds to every download; the file is deleted again before the
            // real write.
            System.Threading.Thread.Sleep(1000);
            System.IO.File.Delete(filePath);
            System.Threading.Thread.Sleep(1000);
        }

        #endregion
    }
}
