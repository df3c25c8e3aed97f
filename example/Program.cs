// The host's part and no more: starts a headless Avalonia application, hands the plug-in the host's
// four agents and prints what the plug-in gives back.
using System;
using AgentModel.Contract;
using Avalonia;
using Avalonia.Headless;
using Avalonia.Markup.Xaml.Styling;
using EditorModule.MessageSystem;
using LanguageServerProxy.Messages;
using StEditor;
using StEditor.Infrastructure.Adapters.Presenters;

// Sets up Avalonia's headless platform without running a main loop, which gives the styles read at
// the end an Application.Current to come from.
AppBuilder.Configure<Application>().UseHeadless(new AvaloniaHeadlessPlatformOptions()).SetupWithoutStarting();
// The arguments are, in order, an agent for exceptions, one for log messages, the event handler
// and one for language server messages.
var plugin = new CompositionRoot(
    new HostAgent<Exception>(), new HostAgent<LogMessage>(), new HostEventHandler(), new HostAgent<ILanguageServerMessage>());

foreach (var consumer in plugin.GetMessageConsumersV2())
    Console.WriteLine($"message consumer: {consumer.GetType().Name}");
foreach (var factory in plugin.GetDocumentFactoryV2())
    Console.WriteLine($"document factory: {factory.GetType().Name}");
// Build is called with no Match before it, so this line relies on EditorPresenter having a view.
Console.WriteLine($"view for an EditorPresenter: {plugin.ViewLocator.Build(new EditorPresenter()).GetType().Name}");
Console.WriteLine($"view for another object: {(plugin.ViewLocator.Match(new object()) ? "matched" : "none")}");
// Each style is cast to StyleInclude, so a style of any other kind throws InvalidCastException.
foreach (StyleInclude style in Application.Current.Styles)
    Console.WriteLine($"style: {style.Source}, loaded as {style.Loaded.GetType().Name}");

/// <summary>
/// Empty classes that satisfy the contract types and carry no behaviour.
/// </summary>
class HostAgent<T> : IAgent<T>;
class HostEventHandler : IEventHandler;
