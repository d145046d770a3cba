// Stand-in for Prism 5, which the package registry does not serve: the members that the module and
// its example call, doing the real work in the plainest form.
using System;
using System.Collections.Generic;

namespace Microsoft.Practices.Prism
{
    public interface IActiveAware
    {
        bool IsActive { get; set; }

        event EventHandler IsActiveChanged;
    }
}

namespace Microsoft.Practices.Prism.Commands
{
    public class DelegateCommand
    {
        private readonly Action executeMethod;

        public DelegateCommand(Action executeMethod)
        {
            this.executeMethod = executeMethod;
        }

        public void Execute()
        {
            executeMethod();
        }
    }
}

namespace Microsoft.Practices.Prism.Logging
{
    public enum Category
    {
        Debug
    }

    public enum Priority
    {
        None
    }

    public interface ILoggerFacade
    {
        void Log(string message, Category category, Priority priority);
    }
}

namespace Microsoft.Practices.Prism.Modularity
{
    public interface IModule
    {
        void Initialize();
    }
}

namespace Microsoft.Practices.Prism.PubSubEvents
{
    public interface IEventAggregator
    {
        TEventType GetEvent<TEventType>() where TEventType : new();
    }

    /// <summary>
    /// Hands out one instance of each event type.
    /// </summary>
    public class EventAggregator : IEventAggregator
    {
        private readonly Dictionary<Type, object> events = new Dictionary<Type, object>();

        public TEventType GetEvent<TEventType>() where TEventType : new()
        {
            object found;
            if (!events.TryGetValue(typeof(TEventType), out found))
            {
                found = new TEventType();
                events.Add(typeof(TEventType), found);
            }
            return (TEventType)found;
        }
    }

    /// <summary>
    /// Publish calls every subscriber, in the order they subscribed, on the publisher's thread.
    /// </summary>
    public class PubSubEvent<TPayload>
    {
        private readonly List<Action<TPayload>> subscribers = new List<Action<TPayload>>();

        public void Subscribe(Action<TPayload> action)
        {
            subscribers.Add(action);
        }

        public void Publish(TPayload payload)
        {
            foreach (Action<TPayload> action in subscribers.ToArray())
                action(payload);
        }
    }
}

namespace Microsoft.Practices.Prism.Regions
{
    public interface IRegionManager
    {
        void RegisterViewWithRegion(string regionName, Type viewType);
    }

    /// <summary>
    /// Records the view type of each region, for the shell to create when it shows the region.
    /// </summary>
    public class RegionManager : IRegionManager
    {
        public Dictionary<string, Type> ViewTypes { get; } = new Dictionary<string, Type>();

        public void RegisterViewWithRegion(string regionName, Type viewType)
        {
            ViewTypes[regionName] = viewType;
        }
    }
}
