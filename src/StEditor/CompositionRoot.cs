/*
 * Builds the plugin's object graph from a Ninject kernel and hands it to the host. The host's
 * error, log, event and language-server agents are bound into the kernel as constants. The message
 * adapters and document factories are then resolved once and kept in fields, so the enumerations
 * below return the same instances on every call. A view locator and extra Avalonia styles are also
 * set up during construction.
 */
using AgentModel.Contract;
using EditorModule.MessageSystem;
using LanguageServerProxy.Messages;
using Ninject;
using StEditor.Infrastructure.Adapters;
using System;
using System.Collections.Generic;
using Avalonia.Controls.Templates;

namespace StEditor
{
    public class CompositionRoot : PluginCompositionRoot
    {
        private readonly ProgramMessageAdapter _messageAdapter;
        private readonly FunctionMessageAdapter _functionMessageAdapter;
        private readonly FunctionBlockMessageAdapter _functionBlockMessageAdapter;
        private readonly GlobalVariableListMessageAdapter _globalVariableListMessageAdapter;
        private readonly ProgramDocumentFactory _documentFactory;
        private readonly FunctionDocumentFactory _functionDocumentFactory;
        private readonly FunctionBlockDocumentFactory _functionBlockDocumentFactory;
        
        public override IDataTemplate ViewLocator { get; }
        
        public CompositionRoot(
            IAgent<Exception> errorHandler,
            IAgent<LogMessage> logAgent,
            IEventHandler eventHandler,
            IAgent<ILanguageServerMessage> languageServerProxy)
        {
            // InjectModule's bindings are loaded here. The host agents bound next must be in place
            // before any Get below, because the module's factory methods fetch IAgent<Exception>
            // and IAgent<LogMessage> from this kernel.
            var kernel = new StandardKernel(new InjectModule());
            
            kernel.Bind<IAgent<LogMessage>>().ToConstant(logAgent).InSingletonScope();
            kernel.Bind<IAgent<Exception>>().ToConstant(errorHandler).InSingletonScope();
            kernel.Bind<IEventHandler>().ToConstant(eventHandler).InSingletonScope();
            kernel.Bind<IAgent<ILanguageServerMessage>>().ToConstant(languageServerProxy).InSingletonScope();
            
            // Resolution happens only after every constant binding exists, so dependencies of
            // these types can receive the host agents.
            _messageAdapter = kernel.Get<ProgramMessageAdapter>();
            _functionMessageAdapter = kernel.Get<FunctionMessageAdapter>();
            _functionBlockMessageAdapter = kernel.Get<FunctionBlockMessageAdapter>();
            _globalVariableListMessageAdapter = kernel.Get<GlobalVariableListMessageAdapter>();
            _documentFactory = kernel.Get<ProgramDocumentFactory>();
            _functionDocumentFactory = kernel.Get<FunctionDocumentFactory>();
            _functionBlockDocumentFactory = kernel.Get<FunctionBlockDocumentFactory>();
            
            // Maps a name string from the presenter namespace to the matching view name. For
            // example, StEditor.Infrastructure.Adapters.Presenters.ProgramPresenter becomes
            // StEditor.Infrastructure.Details.Views.ProgramView. Names outside that namespace
            // yield null.
            ViewLocator = new CachedViewLocator(s =>
                s.Contains("StEditor.Infrastructure.Adapters.Presenters") 
                    ? s.Replace("StEditor.Infrastructure.Adapters.Presenters", "StEditor.Infrastructure.Details.Views")
                        .Replace("Presenter", "View")
                    : null);
            
            IncludeAdditionalNugetLibraryStyles();
        }

        /// <summary>
        /// Yields the four stored adapters lazily, in a fixed order.
        /// </summary>
        public override IEnumerable<IMessageConsumer> GetMessageConsumersV2()
        {
            yield return _messageAdapter;
            yield return _functionMessageAdapter;
            yield return _functionBlockMessageAdapter;
            yield return _globalVariableListMessageAdapter;
        }

        public override IEnumerable<IDocumentFactoryV2> GetDocumentFactoryV2()
        {
            yield return _functionDocumentFactory;
            yield return _documentFactory;
            yield return _functionBlockDocumentFactory;
        }
        
        private static void IncludeAdditionalNugetLibraryStyles()
        {
            // Does nothing when no Avalonia application is running. Otherwise it appends the
            // DataGrid and TreeDataGrid Fluent themes, each given a null base URI and an absolute
            // avares Source.
            Avalonia.Application.Current?.Styles.AddRange(
            [
                new Avalonia.Markup.Xaml.Styling.StyleInclude((Uri)null)
                {
                    Source = new Uri("avares://Avalonia.Controls.DataGrid/Themes/Fluent.xaml"),
                },
                new Avalonia.Markup.Xaml.Styling.StyleInclude((Uri)null)
                {
                    Source = new Uri("avares://Avalonia.Controls.TreeDataGrid/Themes/Fluent.axaml")
                }
            ]);
        }
    }
}
