/*
 * Hosts an EAS.Application as a Windows service process. StartService hands a MainService to
 * ServiceBase.Run. RefreshService first re-registers the "Logger" component as a singleton
 * ConsoleLogger and then starts a MainService directly. Context and Container are read from
 * ContextHelper on every access, and Session gives each managed thread its own DefaultSession,
 * kept in the shared SessionMap. The module and script members do nothing, WorkflowRuntime returns
 * null, and the add-in members throw NotImplementedException.
 */
using System;
using System.Collections.Generic;
using System.ServiceProcess;
using EAS.Context;
using EAS.Objects;
using EAS.Loggers;
using EAS.Objects.Lifecycle;
using System.Threading;
using EAS.Sessions;
using EAS.Workflow;
using EAS.SOA;
using SessionStore;
using SessionImplementation;

namespace Actions
{
    class AppHost : EAS.Application
    {
        SessionMap sessions = new SessionMap();

        public void StartService()
        {
            ServiceBase[] ServicesToRun;
            ServicesToRun = new ServiceBase[]
            {
                new MainService()
            };
            // Hands the services to the Service Control Manager; the call returns only after they
            // have stopped.
            ServiceBase.Run(ServicesToRun);
        }

        public void RefreshService()
        {
            IContainer container = ContextHelper.GetContext().Container;
            string loggerName = "Logger";
            // The info entry and the registration are both cleared, so the AddComponent below
            // registers "Logger" afresh instead of meeting an existing key.
            if (container.ComponentInfos.ContainsKey(loggerName))
                container.ComponentInfos.Remove(loggerName);
            if (container.HasComponent(loggerName))
                container.RemoveComponent(loggerName);
            container.AddComponent(loggerName, typeof(ILogger), typeof(ConsoleLogger), LifestyleType.Singleton);
            // Calls Start on a new MainService in this process rather than passing it to
            // ServiceBase.Run as StartService does.
            new MainService().Start();
        }

        public override string Name
        {
            get { return "EAS.SOA.Server"; }
        }

        public override IContext Context
        {
            // Fetched afresh on each call, so Container follows whatever context ContextHelper
            // currently returns.
            get { return ContextHelper.GetContext(); }
        }

        public override IContainer Container
        {
            get { return Context.Container; }
        }

        public override ISession Session
        {
            get
            {
                // One session per managed thread id, made on first access; the map is read and
                // added to only under the lock, as a Dictionary is not safe for concurrent use.
                long threadId = Thread.CurrentThread.ManagedThreadId;
                lock (this)
                {
                    if (!sessions.ContainsKey(threadId))
                    {
                        // Threads 5 and 9 each get their own session, and a second read on thread
                        // 5 returns the same one; nothing here removes entries.
                        sessions.Add(threadId, new DefaultSession());
                    }
                    return sessions[threadId];
                }
            }
        }

        public override IWorkflowRuntime WorkflowRuntime
        {
            // No workflow runtime is provided, so callers receive null.
            get { return null; }
        }

        public override DateTime Time
        {
            // Local time, not UTC.
            get { return DateTime.Now; }
        }

        public override void OpenModule(object moduleEntry)
        {
        }

        public override void OpenModule(Type moduleType)
        {
        }

        public override void OpenModule(Guid moduleId)
        {
        }

        public override void CloseModule(object moduleEntry)
        {
        }

        public override void CloseModule()
        {
        }

        public override object ActiveAddIn
        {
            get { throw new NotImplementedException(); }
        }

        public override IList<object> AddIns
        {
            get { throw new NotImplementedException(); }
        }

        public override void CallScript(string name, IDictionary<string, object> args)
        {
        }
    }
}
