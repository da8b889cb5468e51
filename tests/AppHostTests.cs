/*
 * Tests AppHost from outside: a debug refresh must serve the "Logger" component as one shared
 * ConsoleLogger and log the service start, a later refresh must serve a different logger, and
 * Session must differ per thread while Time is local.
 */
using System;
using System.IO;
using System.Threading;
using Actions;
using EAS.Loggers;
using EAS.Sessions;
using Xunit;

public class AppHostTests
{
    [Fact]
    public void DebugRunServesConsoleLoggerSingletonAndStartsService()
    {
        AppHost host = new AppHost();
        StringWriter output = new StringWriter();
        // Redirected before the refresh so that the start message lands in output.
        Console.SetOut(output);
        host.RefreshService();
        object logger = host.Container.GetComponent("Logger");
        Assert.IsType<ConsoleLogger>(logger);
        Assert.Same(logger, host.Container.GetComponent("Logger"));
        Assert.Contains("MainService started", output.ToString());
        host.RefreshService();
        Assert.NotSame(logger, host.Container.GetComponent("Logger"));
    }

    [Fact]
    public void SessionIsOnePerThreadAndTimeIsLocal()
    {
        AppHost host = new AppHost();
        ISession other = null;
        Thread thread = new Thread(() => other = host.Session);
        thread.Start();
        thread.Join();
        Assert.Same(host.Session, host.Session);
        Assert.NotSame(host.Session, other);
        Assert.Equal(DateTimeKind.Local, host.Time.Kind);
    }
}
