/*
 * Exercises the workflow plug-in and the core REST client against the shared server fixture's REST
 * API. Each test starts the host program in the constructor, signs in through the panel's
 * controller connection, and then drives the workflow service, the jobs or the registered actions.
 * The tests cover remembered and failed sign-ins, the task list, package download and upload
 * through actions and jobs, and error messages. They also check that workflow credentials reach
 * the translation and terminology providers' initializers. One test briefly points the static REST
 * domain at a local listener and restores it in a finally block, because the value is shared by
 * all tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.LanguagePlatform.TranslationMemoryApi;
using Garletor.MultiTrans.Integration;
using Garletor.MultiTrans.Integration.Actions;
using Garletor.MultiTrans.Integration.Core;
using Garletor.MultiTrans.Integration.Core.Constants;
using Garletor.MultiTrans.Integration.Core.Events;
using Garletor.MultiTrans.Integration.Core.Identity;
using Garletor.MultiTrans.Integration.Core.Interfaces;
using Garletor.MultiTrans.Integration.Core.Services.Workflow;
using Garletor.MultiTrans.Integration.Core.Services.Workflow.Server;
using Garletor.MultiTrans.Integration.Jobs;
using Garletor.MultiTrans.Integration.ViewModel;
using Garletor.MultiTrans.Tests.Server;
using Garletor.MultiTrans.TranslationProvider;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Events;
using HostExample;
using Xunit;

namespace Garletor.MultiTrans.Tests.Workflow
{
    /// <summary>
    /// The workflow plug-in and the core's REST client against the server stand-in's REST API,
    /// joined as the host example joins them.
    /// </summary>
    [Collection(ServerCollection.Name)]
    public class WorkflowTests
    {
        private readonly ServerFixture _fixture;

        public WorkflowTests(ServerFixture fixture)
        {
            _fixture = fixture;
            // xUnit makes a new instance of the class for each test, so the host program is
            // started before every test.
            Program.Start();
        }

        /// <summary>
        /// Each name gives its own encrypted identity cache on disk; the tests clear the ones that
        /// must not hold an earlier sign-in.
        /// </summary>
        private static EncryptedDisk<Identity> Cache(string name) => new EncryptedDisk<Identity>(new IdentityLocator(name).GetPath());

        private MultiTransViewController SignedInController()
        {
            var controller = Program.Application.GetController<MultiTransViewController>();
            // Signs in the controller's own connection, which the actions and jobs then use.
            Assert.True(controller.Connection.Login(_fixture.RestAddress, ServerFixture.User, ServerFixture.Password, false));
            return controller;
        }

        [Fact]
        public void RememberedSignInIsUsedPassivelyAndAWrongPasswordFails()
        {
            var cache = Cache("MultiTransIdentityCredentials");
            cache.ClearAll();
            // Clears the cache first so that only this sign-in, made with the last argument true,
            // is remembered.
            Assert.True(new RestConnection(cache, ConnectionType.Workflow).Login(_fixture.RestAddress, ServerFixture.User, ServerFixture.Password, true));

            // The next start signs in with the remembered identity, as the panel's controller does.
            var next = new RestConnection(cache, ConnectionType.Workflow);
            Assert.True(next.EnsureLoggedIn(null, null, false));
            Assert.NotNull(next.RestToken);

            var wrong = new UserCredentials { UserName = ServerFixture.User, Password = "wrong" };
            // A fresh connection given wrong credentials fails, and so does a new login on the
            // connection that is already signed in.
            Assert.False(new RestConnection(cache, ConnectionType.Workflow).EnsureLoggedIn(next.Uri, wrong, false));
            Assert.False(next.Login(_fixture.RestAddress, ServerFixture.User, "wrong", true));
        }

        [Fact]
        public void ActiveTasksAreTheUsersActiveOnesWithAPackage()
        {
            var connection = (IRestConnection)SignedInController().Connection;

            // The ids go through TaskViewModel, as the panel shows them.
            var tasks = new WorkflowService(connection).GetActiveTasks().TaskList.Select(t => new TaskViewModel(t).TaskId).ToList();

            Assert.Contains("1001", tasks);
            // 1003 is completed, 1004 has no package, 1005 is another user's.
            Assert.Empty(tasks.Intersect(new[] { "1003", "1004", "1005" }));
        }

        [Fact]
        public void DownloadActionSavesTheTasksPackageAndAsksToOpenIt()
        {
            var controller = SignedInController();
            var task = new WorkflowService((IRestConnection)controller.Connection).GetTasks().TaskList.First(t => t.TaskID == "1001");
            // The download action works on the controller's selected task.
            controller.SelectedTask = new TaskViewModel(task);
            OpenProjectPackageEvent opened = null;
            // The subscription is made before the action runs, because the action publishes the
            // event that asks to open the package.
            Program.Application.GetService<IStudioEventAggregator>().GetEvent<OpenProjectPackageEvent>().Subscribe(e => opened = e);

            var action = PluginManager.DefaultPluginRegistry.GetExtensionPoint<ActionAttribute>().Extensions
                .First(e => e.ExtensionAttribute.Id == "DownloadPackageAction_Id");
            Program.Application.ExecuteAction(action.ExtensionType);

            // The package lands in the temp folder as "task-" plus the task id plus ".pkg", and it
            // must hold data.
            Assert.Equal(Path.Combine(Path.GetTempPath(), "task-1001.pkg"), opened.PackagePath);
            Assert.NotEmpty(File.ReadAllBytes(opened.PackagePath));
        }

        [Fact]
        public void FailedDownloadReportsTheServersMessage()
        {
            SignedInController();
            JobFinishedArgs finished = null;
            var job = new DownloadJob("1004");
            // The handler is attached before Execute, which reports the outcome through
            // JobCompleted.
            job.JobCompleted += (sender, args) => finished = args;

            job.Execute();

            Assert.False(finished.Success);
            // Task 1004 has no package, and the job's result carries the server's message text.
            Assert.Equal("The task has no package to download.", finished.Result);
        }

        [Fact]
        public async System.Threading.Tasks.Task DownloadFailsPlainlyOnAnErrorWithNoBody()
        {
            var connection = (IRestConnection)SignedInController().Connection;
            var domain = RestUtils.FlowApiDomain;
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add("http://localhost:8086/");
            listener.Start();
            try
            {
                // RestUtils.FlowApiDomain is static, so it is saved above and set back in the
                // finally block for the other tests.
                RestUtils.FlowApiDomain = "http://localhost:8086/";
                // The token's sign-in, then the download itself.
                var answered = System.Threading.Tasks.Task.Run(() =>
                {
                    // Each of the two requests gets a 502 with an empty body; awaiting this task
                    // before the listener closes makes the test wait until both have been
                    // answered.
                    for (var i = 0; i < 2; i++)
                    {
                        var context = listener.GetContext();
                        context.Response.StatusCode = 502;
                        context.Response.Close();
                    }
                });

                var response = await new WorkflowService(connection).GetPackage("1001", Path.GetTempPath());

                // With no error body to read, the service falls back to its generic error message.
                Assert.Equal((false, StringResources.GenericError), (response.IsSuccesful, response.Response));
                await answered;
            }
            finally
            {
                RestUtils.FlowApiDomain = domain;
                listener.Close();
            }
        }

        [Fact]
        public void UploadActionCompletesTheTaskAndTheProjectThenIsDisabled()
        {
            var connection = (IRestConnection)SignedInController().Connection;
            var upload = PluginManager.DefaultPluginRegistry.GetExtensionPoint<ActionAttribute>().Extensions
                .Select(e => e.CreateInstance()).OfType<UploadPackageAction>().Single();
            var project = Program.OpenProject(new HostOptions(new string[0]));
            // The task id stored in the project settings tells the upload action which task to
            // complete.
            project.GetSettings().GetSettingsGroup<MultitransProjectSettings>().TaskId.Value = "1002";
            var projects = Program.Application.GetController<ProjectsController>();
            // Opening the project makes it current, and the action is then enabled for it.
            projects.Open(project);
            Assert.True(upload.Enabled);

            Program.Application.ExecuteAction<UploadPackageAction>();

            Assert.True(project.GetProjectInfo().IsCompleted);
            Assert.Equal("completed", new WorkflowService(connection).GetTasks().TaskList.First(t => t.TaskID == "1002").TaskStatus);
            // After the task is completed, opening the project again is expected to leave the
            // action disabled.
            projects.Open(project);
            Assert.False(upload.Enabled);
        }

        [Fact]
        public void UploadForATaskThatIsNotActiveFailsWithTheServersMessage()
        {
            SignedInController();
            var package = Path.GetTempFileName();
            // The job takes the package path from JobData; an empty temp file is enough because
            // the server refuses the task before using the package.
            var job = new UploadJob("1003") { JobData = package };

            // The server's refusal surfaces as a plain Exception whose message is the server's
            // text.
            var error = Assert.Throws<Exception>(() => job.Execute());

            Assert.Equal("Task 1003 is not active.", error.Message);
        }

        [Fact]
        public void WorkflowCredentialsReachTheProvidersInitializers()
        {
            Program.OpenProject(new HostOptions(new string[0]));
            var workflow = SignedInController().Connection;
            // No identity of an earlier sign-in to fall back on.
            foreach (var name in new[] { "MultiTransTranslationProviderIdentityCredentials", "MultiTransIdentityCredentials", "MultiTransTerminologyProviderIdentityCredentials" })
            {
                Cache(name).ClearAll();
            }

            // As the task panel publishes it after a sign-in.
            Program.Application.GetService<IStudioEventAggregator>()
                .Publish(new ConnectionNotificationEvent("MultiTransWorkflow", workflow.Uri, workflow.Credentials));

            foreach (var plugin in new[] { "Garletor.MultiTrans.TerminologyProvider", "Garletor.MultiTrans.TranslationProvider" })
            {
                // Checked first: without them the provider below would open the login window.
                var initializer = Assembly.Load(plugin).GetType(plugin + ".ApplicationInstance");
                // The property is non-public and static, so reflection reads it with null as the
                // target.
                var credentials = (ICredentials)initializer.GetProperty("WorkflowCredentials", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.Equal(ServerFixture.User, credentials?.UserName);
            }
            // The credential store is empty and the caches were cleared, so the provider can sign
            // in only with the credentials passed on from the workflow.
            var provider = (MultiTransTranslationProvider)new MultiTransTranslationProviderFactory()
                .CreateTranslationProvider(new Uri("multitrans://" + ServerFixture.Host), null, new TranslationProviderCredentialStore());
            Assert.True(provider.Connection.IsLoggedIn);
            Assert.Equal(ServerFixture.User, provider.Connection.Credentials.UserName);
        }
    }
}
