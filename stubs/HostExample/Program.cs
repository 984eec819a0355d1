// Stand-in for the Garletor Studio host (the host is absent): one console program that does the
// host's part. It creates the application and a project, loads the plug-ins and runs their
// initializers, then runs the one job the command names and prints what came back.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Garletor.Core.Globalization;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi;
using Garletor.Desktop.IntegrationApi.Extensions;
using Garletor.ProjectAutomation.Core;
using Garletor.ProjectAutomation.FileBased;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Internal;

namespace HostExample
{
    /// <summary>
    /// Options as "--name value" pairs; the command is the first argument.
    /// </summary>
    public class HostOptions
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public HostOptions(IEnumerable<string> args)
        {
            var list = args.ToList();
            for (var i = 0; i + 1 < list.Count; i += 2)
            {
                _values[list[i].TrimStart('-')] = list[i + 1];
            }
        }

        public string this[string name] => Get(name, null);

        public string Get(string name, string defaultValue) => _values.TryGetValue(name, out var value) ? value : defaultValue;

        public string Server => Get("server", "localhost");
        public string User => Get("user", "translator");
        public string Password => Get("password", "secret");
        public string Source => Get("source", "en-US");
        public string[] Targets => Get("target", "fr-FR").Split(',');
        public string Text => Get("text", string.Empty);
    }

    public static class Program
    {
        private static readonly Dictionary<string, Func<HostOptions, int>> Commands = new Dictionary<string, Func<HostOptions, int>>();

        public static GarletorTradosStudioApplication Application => ApplicationHost<GarletorTradosStudioApplication>.Application;

        public static int Main(string[] args)
        {
            TranslationCommands.Register(Commands);
            TerminologyCommands.Register(Commands);
            WorkflowCommands.Register(Commands);

            if (args.Length == 0 || !Commands.ContainsKey(args[0]))
            {
                Console.WriteLine("usage: HostExample <command> [--name value]...; commands: " + string.Join(", ", Commands.Keys));
                return 2;
            }

            var options = new HostOptions(args.Skip(1));
            Start();
            OpenProject(options);
            return Commands[args[0]](options);
        }

        /// <summary>
        /// Loads the plug-ins beside this program and runs their application initializers.
        /// </summary>
        public static void Start()
        {
            var registry = PluginManager.DefaultPluginRegistry;
            if (registry.Plugins.Count > 0)
            {
                return;
            }
            var folder = Path.GetDirectoryName(typeof(Program).Assembly.Location);
            foreach (var name in new[] { "Garletor.MultiTrans.Integration", "Garletor.MultiTrans.TerminologyProvider", "Garletor.MultiTrans.TranslationProvider" })
            {
                registry.AddPlugin(Assembly.LoadFrom(Path.Combine(folder, name + ".dll")));
            }
            foreach (var extension in registry.GetExtensionPoint<ApplicationInitializerAttribute>().Extensions)
            {
                ((IApplicationInitializer)extension.CreateInstance()).Execute();
            }
        }

        /// <summary>
        /// Creates a project in a new folder with the options' languages and opens it.
        /// </summary>
        public static FileBasedProject OpenProject(HostOptions options)
        {
            var folder = options.Get("project-folder", Path.Combine(Path.GetTempPath(), "HostExample", Guid.NewGuid().ToString("N")));
            var project = new FileBasedProject(new ProjectInfo
            {
                Name = options.Get("project", "Example"),
                LocalProjectFolder = folder,
                SourceLanguage = new Language(options.Source),
                TargetLanguages = options.Targets.Select(t => new Language(t)).ToArray()
            });
            project.Save();
            Application.GetController<ProjectsController>().Open(project);
            return project;
        }
    }
}
