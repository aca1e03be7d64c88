// Stand-in for the Prism 4 module and region API (Microsoft.Practices.Prism.*) that the modules 023-026 call.
// No package serves this namespace. The shell that loads the modules hands in the region manager and the logger;
// only the members the modules call are declared here.
using System;

namespace Microsoft.Practices.Prism.Modularity
{
    /// <summary>A module the shell initialises after constructing it.</summary>
    public interface IModule
    {
        void Initialize();
    }

    /// <summary>Names a module for the shell's module catalogue.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }

        public bool OnDemand { get; set; }
    }

    /// <summary>Names a module that must be loaded before the marked one.</summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class ModuleDependencyAttribute : Attribute
    {
        public ModuleDependencyAttribute(string moduleName)
        {
            ModuleName = moduleName;
        }

        public string ModuleName { get; private set; }
    }
}

namespace Microsoft.Practices.Prism.Logging
{
    /// <summary>The shell's logger; the modules only keep it.</summary>
    public interface ILoggerFacade
    {
    }
}

namespace Microsoft.Practices.Prism.Regions
{
    /// <summary>The shell's named regions that views are placed in.</summary>
    public interface IRegionManager
    {
        IRegionCollection Regions { get; }

        IRegionManager AddToRegion(string regionName, object view);
    }

    public interface IRegionCollection
    {
        IRegion this[string regionName] { get; }

        bool ContainsRegionWithName(string regionName);
    }

    public interface IRegion
    {
        void Activate(object view);
    }
}
