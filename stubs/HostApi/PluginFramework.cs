// Stand-in for the Garletor Studio host API (the host is absent): the plug-in registry. The host
// adds each plug-in assembly; its classes marked with an extension attribute become extensions.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Garletor.Core.PluginFramework
{
    /// <summary>
    /// Base of the attributes that mark a class as an extension of the host.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public abstract class ExtensionAttribute : Attribute
    {
        protected ExtensionAttribute()
        {
        }

        protected ExtensionAttribute(string id, string name, string description)
        {
            Id = id;
            Name = name;
            Description = description;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public class PluginId
    {
        public PluginId(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }

    public class Plugin
    {
        internal Plugin(Assembly assembly)
        {
            Id = new PluginId(assembly.GetName().Name);
        }

        public PluginId Id { get; }
    }

    public class Extension
    {
        private readonly Func<Type, object> _create;

        internal Extension(Plugin plugin, Type type, ExtensionAttribute attribute, Func<Type, object> create)
        {
            Plugin = plugin;
            ExtensionType = type;
            ExtensionAttribute = attribute;
            _create = create;
        }

        public Plugin Plugin { get; }
        public Type ExtensionType { get; }
        public ExtensionAttribute ExtensionAttribute { get; }

        public object CreateInstance() => _create(ExtensionType);
    }

    public class ExtensionPoint
    {
        internal ExtensionPoint(IEnumerable<Extension> extensions)
        {
            Extensions = extensions.ToList();
        }

        public IList<Extension> Extensions { get; }
    }

    public class PluginRegistry
    {
        private readonly List<Extension> _extensions = new List<Extension>();

        /// <summary>
        /// How an extension's instance is made; the application makes controllers and views once.
        /// </summary>
        public Func<Type, object> InstanceFactory { get; set; } = Activator.CreateInstance;

        public IList<Plugin> Plugins { get; } = new List<Plugin>();

        public void AddPlugin(Assembly assembly)
        {
            var plugin = new Plugin(assembly);
            Plugins.Add(plugin);
            // Under Mono the plug-ins' WPF types do not load; the others are still registered.
            Type[] types;
            try { types = assembly.GetTypes(); }
            catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t != null).ToArray(); }
            foreach (var type in types)
            {
                foreach (ExtensionAttribute attribute in type.GetCustomAttributes(typeof(ExtensionAttribute), false))
                {
                    _extensions.Add(new Extension(plugin, type, attribute, t => InstanceFactory(t)));
                }
            }
        }

        public ExtensionPoint GetExtensionPoint<T>() where T : ExtensionAttribute
        {
            return new ExtensionPoint(_extensions.Where(e => e.ExtensionAttribute is T));
        }
    }

    public static class PluginManager
    {
        public static PluginRegistry DefaultPluginRegistry { get; } = new PluginRegistry();
    }
}
