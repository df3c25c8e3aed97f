/*
 * Sets up the headless Avalonia application that AvaloniaFact tests run in, and declares
 * member-less host agents and an event handler for tests to pass to the plug-in.
 */
using AgentModel.Contract;
using Avalonia;
using Avalonia.Headless;
using EditorModule.MessageSystem;

[assembly: AvaloniaTestApplication(typeof(StEditor.Tests.TestHost))]

namespace StEditor.Tests
{
    public static class TestHost
    {
        public static AppBuilder BuildAvaloniaApp() =>
            AppBuilder.Configure<Avalonia.Application>().UseHeadless(new AvaloniaHeadlessPlatformOptions());
    }

    public class HostAgent<T> : IAgent<T>;
    public class HostEventHandler : IEventHandler;
}
