// Stand-in for the MultiTrans server: the workflow REST API (sign-in, tasks and their packages,
// projects) on http://localhost:<port>/rest/external/. Every JSON reply has the shape
// {"status", "description", "result"} with HTTP 200; a refused call has status 400 and a result
// {"code", "message"}.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace MultiTrans.Server
{
    public class WorkflowRestService
    {
        private readonly ServerData _data;
        private readonly HttpListener _listener = new HttpListener();
        private Thread _thread;

        public WorkflowRestService(ServerData data, int port)
        {
            _data = data;
            Address = $"http://localhost:{port}/";
            _listener.Prefixes.Add(Address);
        }

        public string Address { get; }

        public void Start()
        {
            _listener.Start();
            _thread = new Thread(Listen) { IsBackground = true, Name = "Workflow REST" };
            _thread.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    // The listener was closed.
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var response = context.Response;
            try
            {
                var route = request.HttpMethod + " " + request.Url.AbsolutePath.TrimEnd('/');
                switch (route)
                {
                    case "POST /rest/external/authenticateUser":
                        AuthenticateUser(request, response);
                        break;
                    case "GET /rest/external/task/getTasks":
                        GetTasks(request, response);
                        break;
                    case "GET /rest/external/task/getStudioPackage":
                        GetPackage(request, response);
                        break;
                    case "PUT /rest/external/task/updateTaskWithPackage":
                        UpdateTaskWithPackage(request, response);
                        break;
                    case "GET /rest/external/project/getProjects":
                        GetProjects(request, response);
                        break;
                    case "POST /rest/external/project/createProject":
                        CreateProject(request, response);
                        break;
                    default:
                        response.StatusCode = 404;
                        WriteJson(response, Reply(404, "Not found", Error(404, $"No such endpoint: {route}.")));
                        break;
                }
            }
            catch (Exception e)
            {
                response.StatusCode = 500;
                WriteJson(response, Reply(500, "Internal server error", Error(500, e.Message)));
            }
        }

        private void AuthenticateUser(HttpListenerRequest request, HttpListenerResponse response)
        {
            var body = ReadBody(request);
            var userName = (string)body?["username"];
            var password = (string)body?["password"];
            var user = _data.Users.FirstOrDefault(u => u.Name == userName);
            if (user == null || user.Password != password)
            {
                WriteJson(response, Refusal(401, "Invalid user name or password."));
                return;
            }
            WriteJson(response, Reply(200, "OK", _data.OpenSession(user.Name)));
        }

        /// <summary>
        /// The tasks assigned to the signed-in user.
        /// </summary>
        private void GetTasks(HttpListenerRequest request, HttpListenerResponse response)
        {
            var user = CheckToken(request, response);
            if (user == null)
            {
                return;
            }
            JArray tasks;
            lock (_data)
            {
                tasks = new JArray(_data.Tasks.Where(t => t.Assignee == user).Select(TaskJson));
            }
            WriteJson(response, Reply(200, "OK", new JObject(new JProperty("tasks", tasks))));
        }

        private void GetPackage(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (CheckToken(request, response) == null)
            {
                return;
            }
            var task = FindTask(request.QueryString["taskID"]);
            var path = task == null ? null : PackagePath(task);
            if (path == null)
            {
                WriteJson(response, Refusal(404, "The task has no package to download."));
                return;
            }
            var bytes = File.ReadAllBytes(path);
            response.ContentType = "application/octet-stream";
            response.AddHeader("Content-Disposition", "attachment; filename=\"" + Path.GetFileName(path) + "\"");
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        /// <summary>
        /// Stores the uploaded return package beside the data file (returned/<taskID>/<file>) and
        /// gives the task the status the request sends.
        /// </summary>
        private void UpdateTaskWithPackage(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (CheckToken(request, response) == null)
            {
                return;
            }
            var body = ReadBody(request);
            var task = FindTask((string)body?["taskID"]);
            var fileName = Path.GetFileName((string)body?["studioPackage"]?["fileName"] ?? string.Empty);
            var content = (string)body?["studioPackage"]?["documentBase64"];
            var status = (string)body?["taskStatus"];
            if (task == null || fileName.Length == 0 || content == null || string.IsNullOrEmpty(status))
            {
                WriteJson(response, Refusal(400, "The request needs a known taskID, a task status and a package with a file name and content."));
                return;
            }
            byte[] bytes;
            try
            {
                bytes = Convert.FromBase64String(content);
            }
            catch (FormatException)
            {
                WriteJson(response, Refusal(400, "The package content is not Base64."));
                return;
            }
            lock (_data)
            {
                if (task.Status != "Active")
                {
                    WriteJson(response, Refusal(409, $"Task {task.TaskId} is not active."));
                    return;
                }
                var folder = Path.Combine(_data.Folder, "returned", task.TaskId);
                Directory.CreateDirectory(folder);
                File.WriteAllBytes(Path.Combine(folder, fileName), bytes);
                task.Status = status;
            }
            WriteJson(response, Reply(200, "OK", new JObject(new JProperty("taskID", task.TaskId), new JProperty("taskStatus", task.Status))));
        }

        private void GetProjects(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (CheckToken(request, response) == null)
            {
                return;
            }
            JArray projects;
            lock (_data)
            {
                projects = new JArray(_data.Projects.Select(p => new JObject(
                    new JProperty("projectID", p.ProjectId),
                    new JProperty("projectNumber", p.ProjectNumber))));
            }
            WriteJson(response, Reply(200, "OK", projects));
        }

        /// <summary>
        /// Creates a project from a known source language and at least one known target language
        /// (each given by 3-letter code or culture name) and returns its new ID.
        /// </summary>
        private void CreateProject(HttpListenerRequest request, HttpListenerResponse response)
        {
            if (CheckToken(request, response) == null)
            {
                return;
            }
            var body = ReadBody(request);
            var source = _data.FindLanguage((string)body?["sourceLanguage"]?["code"]);
            var targets = (body?["targetLanguages"] as JArray)?.Select(t => _data.FindLanguage((string)t["code"])).ToList();
            if (source == null || targets == null || targets.Count == 0 || targets.Contains(null))
            {
                WriteJson(response, Refusal(400, "The project needs a known source language and known target languages."));
                return;
            }
            ProjectData project;
            lock (_data)
            {
                var number = _data.Projects.Count + 1;
                project = new ProjectData
                {
                    ProjectId = (_data.Projects.Select(p => int.TryParse(p.ProjectId, out var id) ? id : 0).DefaultIfEmpty(0).Max() + 1).ToString(),
                    ProjectNumber = $"{DateTime.UtcNow.Year}-{number:000}"
                };
                _data.Projects.Add(project);
            }
            WriteJson(response, Reply(200, "OK", new JObject(new JProperty("projectID", project.ProjectId))));
        }

        /// <summary>
        /// The user of the "token" query parameter; when it is unknown, writes the refusal and
        /// returns null.
        /// </summary>
        private string CheckToken(HttpListenerRequest request, HttpListenerResponse response)
        {
            var user = _data.SessionUser(request.QueryString["token"]);
            if (user == null)
            {
                WriteJson(response, Refusal(401, "Unknown or expired token."));
            }
            return user;
        }

        private TaskData FindTask(string taskId)
        {
            lock (_data)
            {
                return _data.Tasks.FirstOrDefault(t => t.TaskId == taskId);
            }
        }

        /// <summary>
        /// Full path of the task's package file, or null when it has none.
        /// </summary>
        private string PackagePath(TaskData task)
        {
            if (string.IsNullOrEmpty(task.Package))
            {
                return null;
            }
            var path = Path.Combine(_data.Folder, task.Package);
            return File.Exists(path) ? path : null;
        }

        /// <summary>
        /// The fields of a task that the client reads.
        /// </summary>
        private JObject TaskJson(TaskData task)
        {
            var project = _data.Projects.FirstOrDefault(p => p.ProjectId == task.ProjectId);
            return new JObject(
                new JProperty("taskID", task.TaskId),
                new JProperty("projectNo", project?.ProjectNumber),
                new JProperty("service", new JObject(new JProperty("serviceName", task.Service))),
                new JProperty("taskStatus", task.Status),
                new JProperty("deliveryDate", task.DeliveryDate),
                new JProperty("studioPackageAvailable", PackagePath(task) != null),
                new JProperty("sourceLanguage", LanguageJson(task.SourceLanguage)),
                new JProperty("Languages", new JArray(task.TargetLanguages.Select(LanguageJson))));
        }

        private JObject LanguageJson(string code)
        {
            return new JObject(new JProperty("cultureCode", _data.FindLanguage(code)?.Culture));
        }

        private static JObject ReadBody(HttpListenerRequest request)
        {
            using (var reader = new StreamReader(request.InputStream, Encoding.UTF8))
            {
                var text = reader.ReadToEnd();
                try
                {
                    return JsonConvert.DeserializeObject(text) as JObject;
                }
                catch (JsonException)
                {
                    return null;
                }
            }
        }

        private static JObject Reply(int status, string description, JToken result)
        {
            return new JObject(
                new JProperty("status", status),
                new JProperty("description", description),
                new JProperty("result", result));
        }

        private static JObject Refusal(int code, string message)
        {
            return Reply(400, "Bad request", Error(code, message));
        }

        private static JObject Error(int code, string message)
        {
            return new JObject(new JProperty("code", code), new JProperty("message", message));
        }

        private static void WriteJson(HttpListenerResponse response, JObject json)
        {
            var bytes = Encoding.UTF8.GetBytes(json.ToString(Formatting.None));
            response.ContentType = "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }
    }
}
