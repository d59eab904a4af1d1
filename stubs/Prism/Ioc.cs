// Stand-in for Prism (Prism.Ioc: the container, its interfaces and the global container access),
// written for this project because Prism is not served by the NuGet registry here.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Prism.Ioc
{
    public interface IContainerRegistry
    {
        IContainerRegistry RegisterSingleton(Type type);

        IContainerRegistry RegisterInstance(Type type, object instance);

        IContainerRegistry RegisterForNavigation(Type viewType, string name);
    }

    public interface IContainerProvider
    {
        object Resolve(Type type);
    }

    public interface IContainerExtension : IContainerRegistry, IContainerProvider
    {
    }

    /// <summary>
    /// Holds the application-wide container.
    /// </summary>
    public static class ContainerLocator
    {
        public static IContainerExtension Current { get; private set; }

        public static void SetContainerExtension(IContainerExtension container)
        {
            Current = container;
        }
    }

    public static class ContainerExtensions
    {
        public static IContainerRegistry RegisterForNavigation<TView>(this IContainerRegistry registry, string name)
        {
            return registry.RegisterForNavigation(typeof(TView), name);
        }

        public static T Resolve<T>(this IContainerProvider provider)
        {
            return (T)provider.Resolve(typeof(T));
        }
    }

    /// <summary>
    /// A small container: registered instances, singletons created on first resolve, and new
    /// objects of unregistered classes, built through the public constructor with the most
    /// parameters, each resolved from the container.
    /// </summary>
    public class Container : IContainerExtension
    {
        private readonly Dictionary<Type, object> instances = new Dictionary<Type, object>();
        private readonly HashSet<Type> singletonTypes = new HashSet<Type>();

        public Container()
        {
            this.NavigationTargets = new Dictionary<string, Type>();
        }

        /// <summary>
        /// Gets the view types registered for navigation, by name.
        /// </summary>
        public IDictionary<string, Type> NavigationTargets { get; private set; }

        public IContainerRegistry RegisterSingleton(Type type)
        {
            this.singletonTypes.Add(type);
            return this;
        }

        public IContainerRegistry RegisterInstance(Type type, object instance)
        {
            this.instances[type] = instance;
            return this;
        }

        public IContainerRegistry RegisterForNavigation(Type viewType, string name)
        {
            this.NavigationTargets[name] = viewType;
            return this;
        }

        /// <summary>
        /// Returns the registered instance or singleton, a new object of a class, or null for an
        /// interface or abstract class that is not registered.
        /// </summary>
        public object Resolve(Type type)
        {
            object instance;
            if (this.instances.TryGetValue(type, out instance))
            {
                return instance;
            }

            if (type.IsInterface || type.IsAbstract)
            {
                return null;
            }

            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            instance = constructor.Invoke(constructor.GetParameters().Select(p => this.Resolve(p.ParameterType)).ToArray());
            if (this.singletonTypes.Contains(type))
            {
                this.instances[type] = instance;
            }

            return instance;
        }
    }
}
