// Stand-in for the Garletor Studio host API (the host is absent): the application object,
// controllers, actions, ribbon groups, the event aggregator and external jobs. The application
// makes each controller and service once, runs published external jobs, and runs actions.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using Garletor.Core.PluginFramework;
using Garletor.Desktop.IntegrationApi.Interfaces;
using Garletor.Desktop.IntegrationApi.Jobs;
using Garletor.TranslationStudioAutomation.IntegrationApi;
using Garletor.TranslationStudioAutomation.IntegrationApi.Events;

namespace Garletor.Desktop.IntegrationApi
{
    /// <summary>
    /// The one application object of type T.
    /// </summary>
    public static class ApplicationHost<T> where T : AbstractApplication, new()
    {
        private static readonly Lazy<T> _application = new Lazy<T>(() => new T());

        public static T Application => _application.Value;
    }

    public abstract class AbstractApplication
    {
        private readonly Dictionary<Type, object> _instances = new Dictionary<Type, object>();

        protected AbstractApplication()
        {
            _instances[typeof(IStudioEventAggregator)] = new StudioEventAggregator();
            PluginManager.DefaultPluginRegistry.InstanceFactory =
                type => typeof(AbstractController).IsAssignableFrom(type) || typeof(AbstractAction).IsAssignableFrom(type) ? GetInstance(type) : Activator.CreateInstance(type, true);

            var events = GetService<IStudioEventAggregator>();
            events.GetEvent<ExecuteExternalJobEvent>().Subscribe(e => e.Job.Execute());
            events.GetEvent<CreateReturnPackageEvent>().Subscribe(CreateReturnPackage);
        }

        public T GetController<T>() where T : AbstractController => (T)GetInstance(typeof(T));

        public T GetService<T>() => (T)GetInstance(typeof(T));

        /// <summary>
        /// Runs the action as its button or menu item would.
        /// </summary>
        public void ExecuteAction<T>() where T : AbstractAction => ((T)GetInstance(typeof(T))).Run();

        /// <summary>
        /// Runs the action of the type found through the registry, as its button or menu item would.
        /// </summary>
        public void ExecuteAction(Type actionType) => ((AbstractAction)GetInstance(actionType)).Run();

        private object GetInstance(Type type)
        {
            lock (_instances)
            {
                if (!_instances.TryGetValue(type, out var instance))
                {
                    instance = Activator.CreateInstance(type, true);
                    _instances[type] = instance;
                    (instance as AbstractController)?.InitializeController();
                }
                return instance;
            }
        }

        /// <summary>
        /// Packs the project's folder into a return package beside it and hands it to the job.
        /// </summary>
        private void CreateReturnPackage(CreateReturnPackageEvent e)
        {
            var project = GetController<ProjectsController>().GetProjects()
                .First(p => p.GetProjectInfo().Id.ToString() == e.ProjectId);
            var folder = project.GetProjectInfo().LocalProjectFolder;
            var package = Path.Combine(Path.GetDirectoryName(folder), Path.GetFileName(folder) + ".return.zip");
            File.Delete(package);
            ZipFile.CreateFromDirectory(folder, package);
            e.Job.JobData = package;
            e.Job.Execute();
        }
    }

    public interface IApplicationInitializer
    {
        void Execute();
    }

    public abstract class AbstractController
    {
        internal void InitializeController() => Initialize();

        protected virtual void Initialize()
        {
        }
    }

    /// <summary>
    /// The controller of a view; the host shows its content control.
    /// </summary>
    public abstract class AbstractViewController : AbstractController
    {
        protected abstract Control GetContentControl();
    }

    public abstract class AbstractAction
    {
        public string Text { get; set; }
        public string ToolTipText { get; set; }
        public bool Enabled { get; set; } = true;

        internal void Run()
        {
            if (Enabled)
            {
                Execute();
            }
        }

        protected abstract void Execute();
    }

    public abstract class AbstractViewControllerAction<T> : AbstractAction where T : AbstractController
    {
    }

    public abstract class AbstractRibbonGroup
    {
    }

    public enum DisplayType
    {
        Default,
        Large
    }
}

namespace Garletor.Desktop.IntegrationApi.Extensions
{
    public sealed class ApplicationInitializerAttribute : ExtensionAttribute
    {
    }

    public sealed class ViewAttribute : ExtensionAttribute
    {
    }

    public sealed class ActionAttribute : ExtensionAttribute
    {
        public string Icon { get; set; }
        public Type ContextByType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ActionLayoutAttribute : Attribute
    {
        public ActionLayoutAttribute(Type locationType, int zIndex)
        {
        }

        public ActionLayoutAttribute(Type locationType, int zIndex, DisplayType displayType, string name, bool isSeparator)
            : this(locationType, zIndex)
        {
            DisplayType = displayType;
        }

        public DisplayType DisplayType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ShortcutAttribute : Attribute
    {
        public ShortcutAttribute(Keys shortcut)
        {
        }
    }

    public sealed class RibbonGroupAttribute : ExtensionAttribute
    {
        public RibbonGroupAttribute(string id)
        {
            Id = id;
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class RibbonGroupLayoutAttribute : Attribute
    {
        public Type LocationByType { get; set; }
    }
}

namespace Garletor.Desktop.IntegrationApi.Interfaces
{
    public interface IStudioEventAggregator
    {
        void Publish<TEvent>(TEvent sampleEvent);

        StudioEvent<TEvent> GetEvent<TEvent>();
    }

    public class StudioEvent<TEvent>
    {
        private readonly StudioEventAggregator _aggregator;

        internal StudioEvent(StudioEventAggregator aggregator)
        {
            _aggregator = aggregator;
        }

        public void Subscribe(Action<TEvent> handler)
        {
            _aggregator.Subscribe(typeof(TEvent), e => handler((TEvent)e));
        }
    }

    /// <summary>
    /// Delivers a published event to the subscribers of every type the event is assignable to.
    /// </summary>
    public class StudioEventAggregator : IStudioEventAggregator
    {
        private readonly List<KeyValuePair<Type, Action<object>>> _subscribers = new List<KeyValuePair<Type, Action<object>>>();

        public void Publish<TEvent>(TEvent sampleEvent)
        {
            List<KeyValuePair<Type, Action<object>>> subscribers;
            lock (_subscribers)
            {
                subscribers = _subscribers.Where(s => s.Key.IsInstanceOfType(sampleEvent)).ToList();
            }
            subscribers.ForEach(s => s.Value(sampleEvent));
        }

        public StudioEvent<TEvent> GetEvent<TEvent>() => new StudioEvent<TEvent>(this);

        internal void Subscribe(Type eventType, Action<object> handler)
        {
            lock (_subscribers)
            {
                _subscribers.Add(new KeyValuePair<Type, Action<object>>(eventType, handler));
            }
        }
    }
}

namespace Garletor.Desktop.IntegrationApi.Jobs
{
    public class JobProgressArgs : EventArgs
    {
        public int PercentComplete { get; set; }
    }

    /// <summary>
    /// A job the host runs for a plug-in; JobData is what the host hands it.
    /// </summary>
    public interface IExternalJobWithProgress
    {
        object JobData { get; set; }
        void Execute();
    }
}
