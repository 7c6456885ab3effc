// Stand-in for the RemObjects Hydra module manager (ModuleManager and its module and plug-in descriptors).
// A module here is a managed assembly; its plug-ins are its public classes implementing IHYCrossPlatformPlugin.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using RemObjects.Hydra.CrossPlatform;

namespace RemObjects.Hydra
{
    public class ModuleManager
    {
        public List<LoadedModule> Modules { get; } = new List<LoadedModule>();

        /// <summary>
        /// Loads the module assembly at path; a path built with backslashes is retried with slashes.
        /// </summary>
        public void LoadUnmanagedModule(string path)
        {
            if (!File.Exists(path))
            {
                path = path.Replace('\\', '/');
            }
            Modules.Add(new LoadedUnmanagedModule(Assembly.LoadFrom(path)));
        }

        /// <summary>
        /// Makes a new instance of the plug-in class named name from the loaded modules, or null if none has it.
        /// </summary>
        public IHYCrossPlatformPlugin CreateInstance(string name)
        {
            foreach (LoadedModule module in Modules)
            {
                PluginDescriptor descriptor = module.Plugins.FirstOrDefault(d => d.UnmanagedPluginDescriptor.Name == name);
                if (descriptor != null)
                {
                    var plugin = (IHYCrossPlatformPlugin)Activator.CreateInstance(descriptor.UnmanagedPluginDescriptor);
                    module.Instances.Add(plugin);
                    return plugin;
                }
            }
            return null;
        }

        /// <summary>
        /// Drops the module and disposes the plug-ins made from it.
        /// </summary>
        public void UnloadModule(LoadedModule module)
        {
            Modules.Remove(module);
            foreach (IDisposable plugin in module.Instances.OfType<IDisposable>())
            {
                plugin.Dispose();
            }
            module.Instances.Clear();
        }
    }

    public class LoadedModule
    {
        public List<PluginDescriptor> Plugins { get; } = new List<PluginDescriptor>();

        internal List<IHYCrossPlatformPlugin> Instances { get; } = new List<IHYCrossPlatformPlugin>();
    }

    public class LoadedUnmanagedModule : LoadedModule
    {
        internal LoadedUnmanagedModule(Assembly assembly)
        {
            UnmanagedModule = assembly;
            foreach (Type type in assembly.GetExportedTypes())
            {
                if (type.IsClass && !type.IsAbstract && typeof(IHYCrossPlatformPlugin).IsAssignableFrom(type))
                {
                    Plugins.Add(new UnmanagedPluginDescriptor(type));
                }
            }
        }

        /// <summary>
        /// A managed module has no separate controller object.
        /// </summary>
        public object ModuleController => null;

        public Assembly UnmanagedModule { get; }
    }

    /// <summary>
    /// Holds the plug-in class; the property sits here because C# forbids a member named like its own class.
    /// </summary>
    public class PluginDescriptor
    {
        internal PluginDescriptor(Type pluginType)
        {
            UnmanagedPluginDescriptor = pluginType;
        }

        public Type UnmanagedPluginDescriptor { get; }
    }

    public class UnmanagedPluginDescriptor : PluginDescriptor
    {
        internal UnmanagedPluginDescriptor(Type pluginType) : base(pluginType)
        {
        }
    }
}
