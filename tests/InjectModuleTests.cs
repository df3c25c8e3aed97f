/*
 * Tests the bindings of InjectModule through a kernel that loads it: which agents are shared, how
 * tags choose among agents, the arguments agents are started with, and the highlight brushes read
 * from an asset. xUnit makes a new instance, and so a new kernel, for each test, so singletons
 * never carry over between tests.
 */
using System;
using AgentModel;
using AgentModel.Contract;
using AgentModel.Implementations;
using Avalonia.Headless.XUnit;
using Avalonia.Media;
using Ninject;
using StEditor.Application;
using StEditor.Application.Messages;
using StEditor.DAL;
using StEditor.Infrastructure.Adapters;
using StEditor.Infrastructure.Adapters.Lsp;
using StEditor.Infrastructure.Details;
using Xunit;

namespace StEditor.Tests
{
    public class InjectModuleTests
    {
        private readonly HostAgent<Exception> _errorHandler = new();
        private readonly HostAgent<LogMessage> _logAgent = new();
        private readonly StandardKernel _kernel = new(new InjectModule());

        public InjectModuleTests()
        {
            // The host agents are bound as constants after the module loads; the domain-handlers
            // check below shows them reaching what the module starts.
            _kernel.Bind<IAgent<Exception>>().ToConstant(_errorHandler).InSingletonScope();
            _kernel.Bind<IAgent<LogMessage>>().ToConstant(_logAgent).InSingletonScope();
        }

        [Fact]
        public void SharedAndTaggedAgentsResolveToTheirOneInstance()
        {
            Assert.Same(_kernel.Get<IReplyAgent<ISerializerMessage>>(), _kernel.Get<IAgent<ISerializerMessage>>());

            // The class resolved directly and both tagged contracts give one instance.
            var presenterManager = _kernel.Get<PresenterManager>();
            Assert.Same(presenterManager, _kernel.Get<IAgent>(new InjectAgentAttribute(InjectingAgentType.PresenterManager)));
            Assert.Same(presenterManager, _kernel.Get<IReplyAgent>(new InjectAgentAttribute(InjectingAgentType.PresenterManager)));
            // Tags pick one binding out of the several behind IReplyAgent and IAgent; without a
            // tag, more than one match would be an error.
            Assert.IsType<VariableTypeRepository>(_kernel.Get<IReplyAgent>(new InjectAgentAttribute(InjectingAgentType.VariableTypeRepository)));
            Assert.IsType<UpdateDiagnosticService>(_kernel.Get<IAgent>(new InjectAgentAttribute(InjectingAgentType.UpdateDiagnostic)));
        }

        [Fact]
        public void AgentsAndArgumentsAreMadeAsTheModuleSays()
        {
            var dispatcher = (StartedAgent)_kernel.Get<IMessageDispatcherWithConfirmation>();
            // A new dispatcher comes back on each request, while the event store below is shared.
            Assert.NotSame(dispatcher, _kernel.Get<IMessageDispatcherWithConfirmation>());
            Assert.Equal(7000, dispatcher.ConfirmationTimeout);

            var eventStore = (StartedAgent)_kernel.Get<IEventStore>();
            Assert.Same(eventStore, _kernel.Get<IEventStore>());
            Assert.Equal(1, eventStore.NumberOfParallelProcessors);

            var domainHandlers = (StartedAgent)_kernel.Get<IDomainHandlers>();
            Assert.Same(_errorHandler, domainHandlers.ErrorHandler);
            Assert.Same(_logAgent, domainHandlers.LogAgent);

            Assert.Null(_kernel.Get<CommandLineArguments>().Args);
        }

        [AvaloniaFact]
        public void HighlightBrushesComeFromTheAsset()
        {
            // Runs as an AvaloniaFact because reading the asset loads XAML, which needs the
            // Avalonia application.
            var keyword = Assert.IsAssignableFrom<ISolidColorBrush>(_kernel.Get<ICodeHighlightBrushesSelector>().BrushFor("Keyword"));

            Assert.Equal(Color.Parse("#0000FF"), keyword.Color);
        }
    }
}
