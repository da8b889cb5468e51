// Stand-in for the EAS framework, which no registry serves: only the members that Program calls.
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using EAS.Context;
using EAS.Loggers;
using EAS.Objects;
using EAS.Objects.Lifecycle;
using EAS.Sessions;
using EAS.Workflow;

namespace EAS
{
    public abstract class Application
    {
        public abstract string Name { get; }
        public abstract IContext Context { get; }
        public abstract IContainer Container { get; }
        public abstract ISession Session { get; }
        public abstract IWorkflowRuntime WorkflowRuntime { get; }
        public abstract DateTime Time { get; }
        public abstract void OpenModule(object moduleEntry);
        public abstract void OpenModule(Type moduleType);
        public abstract void OpenModule(Guid moduleId);
        public abstract void CloseModule(object moduleEntry);
        public abstract void CloseModule();
        public abstract object ActiveAddIn { get; }
        public abstract IList<object> AddIns { get; }
        public abstract void CallScript(string name, IDictionary<string, object> args);
    }
}

namespace EAS.Sessions
{
    public interface ISession
    {
    }
}

namespace EAS.Workflow
{
    public interface IWorkflowRuntime
    {
    }
}

namespace EAS.Loggers
{
    public interface ILogger
    {
        void Info(string message);
    }

    public class ConsoleLogger : ILogger
    {
        public void Info(string message)
        {
            Console.WriteLine(message);
        }
    }
}

namespace EAS.Objects.Lifecycle
{
    public enum LifestyleType
    {
        Transient,
        Singleton
    }
}

namespace EAS.Objects
{
    public interface IContainer
    {
        IDictionary<string, Type> ComponentInfos { get; }
        bool HasComponent(string name);
        void RemoveComponent(string name);
        void AddComponent(string name, Type serviceType, Type classType, LifestyleType lifestyle);
        object GetComponent(string name);
    }

    public class ObjectContainer : Dictionary<string, object>, IContainer
    {
        Dictionary<string, Type> componentInfos = new Dictionary<string, Type>();

        public IDictionary<string, Type> ComponentInfos
        {
            get { return componentInfos; }
        }

        public bool HasComponent(string name)
        {
            return ContainsKey(name);
        }

        public void RemoveComponent(string name)
        {
            Remove(name);
        }

        public void AddComponent(string name, Type serviceType, Type classType, LifestyleType lifestyle)
        {
            componentInfos.Add(name, classType);
            if (lifestyle == LifestyleType.Singleton)
                Add(name, Activator.CreateInstance(classType));
        }

        public object GetComponent(string name)
        {
            object component;
            return TryGetValue(name, out component) ? component : Activator.CreateInstance(componentInfos[name]);
        }
    }
}

namespace EAS.Context
{
    public interface IContext
    {
        IContainer Container { get; }
    }

    public class ContextHelper : IContext
    {
        static ContextHelper context = new ContextHelper();
        ObjectContainer container = new ObjectContainer();

        ContextHelper()
        {
            container.AddComponent("Logger", typeof(ILogger), typeof(ConsoleLogger), LifestyleType.Transient);
        }

        public IContainer Container
        {
            get { return container; }
        }

        public static IContext GetContext()
        {
            return context;
        }
    }
}

namespace EAS.SOA
{
    public class MainService : ServiceBase
    {
        public void Start()
        {
            OnStart(null);
        }

        protected override void OnStart(string[] args)
        {
            Log("MainService started");
        }

        protected override void OnStop()
        {
            Log("MainService stopped");
        }

        static void Log(string message)
        {
            ((ILogger)ContextHelper.GetContext().Container.GetComponent("Logger")).Info(message);
        }
    }
}
