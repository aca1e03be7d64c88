// Stand-in for the Unity 2 container API (Microsoft.Practices.Unity) that 022 and the modules 023-026 call.
// The Unity package on offer has another namespace (Unity). The shell that loads the modules hands in the container;
// only the members the parts call are declared here.
using System;

namespace Microsoft.Practices.Unity
{
    /// <summary>The shell's dependency-injection container.</summary>
    public interface IUnityContainer
    {
        /// <summary>Maps TFrom to TTo; a null lifetime manager gives a new TTo on each Resolve.</summary>
        IUnityContainer RegisterType<TFrom, TTo>(LifetimeManager lifetimeManager = null);

        IUnityContainer RegisterType(Type from, Type to);

        T Resolve<T>();

        bool IsRegistered<T>();
    }

    /// <summary>Decides how long a resolved instance is kept.</summary>
    public abstract class LifetimeManager
    {
    }

    /// <summary>One instance for the container that registered it.</summary>
    public class ContainerControlledLifetimeManager : LifetimeManager
    {
    }

    /// <summary>One instance for each child container, disposed with it.</summary>
    public class HierarchicalLifetimeManager : LifetimeManager
    {
    }
}
