/*
 * Registers the editor's services with Ninject, including message adapters, repositories, domain
 * services, orchestrator and service factories, message dispatchers, an event store and UI
 * helpers. Most bindings are singletons, so one instance is shared across the kernel; the few
 * transient ones are rebuilt on every request. Several factory-method bindings start agents and
 * fetch IAgent<Exception> and IAgent<LogMessage>, which this module does not bind. The kernel that
 * loads this module must therefore bind those agents before such services are resolved. Agent
 * bindings that share a service type carry metadata keyed by InjectAgentAttribute's full name,
 * which tells them apart.
 */
using System;
using AgentModel;
using AgentModel.Contract;
using AgentModel.Implementations;
using Avalonia.Controls.ApplicationLifetimes;
using Ninject;
using Ninject.Activation;
using Ninject.Modules;
using Ninject.Parameters;
using StEditor.Application;
using StEditor.Application.ApplicationLayer;
using StEditor.Application.ApplicationLayer.AddOnlineVariablesSaga;
using StEditor.Application.ApplicationLayer.Debug;
using StEditor.Application.ApplicationLayer.Debug.UpdateBreakpointCollectionOrchestrator;
using StEditor.Application.ApplicationLayer.OpenFromFileSaga;
using StEditor.Application.Domain;
using StEditor.Application.Domain.ProgramCode;
using StEditor.Application.Messages;
using StEditor.DAL;
using StEditor.Infrastructure.Adapters;
using StEditor.Infrastructure.Adapters.Lsp;
using StEditor.Infrastructure.Details;

namespace StEditor
{
    public class InjectModule : NinjectModule
    {
        public override void Load()
        {
            // Serves as the metadata key; the InjectingAgentType value stored under it names which
            // agent a binding provides.
            var injectAgentAttributeFullName = typeof(InjectAgentAttribute).FullName;
            
            Bind<ProgramMessageAdapter>().ToSelf().InSingletonScope();
            Bind<FunctionMessageAdapter>().ToSelf().InSingletonScope();
            Bind<GlobalVariableListMessageAdapter>().ToSelf().InSingletonScope();
            // Transient, so each request gets a new instance, unlike the singletons around it; the
            // unique-variable-name service below behaves the same way.
            Bind<IAddNewComponentService>().To<AddNewComponentService>().InTransientScope();
            Bind<IRemoveComponentService>().To<RemoveComponentService>().InTransientScope();
            Bind<ITaskDelayService>().To<TaskDelayService>().InSingletonScope();
            Bind<IRepositoryAgent<StEditor.Application.Domain.ProgramCode.Program>>()
                .To<ProgramRepository>().InSingletonScope();
            // Because the binding is a singleton, this factory runs once, on first resolution, and
            // starts the domain handlers with the kernel's error and log agents.
            Bind<IDomainHandlers>().ToMethod(c => Agents.StartDomainHandlers(
                c.Kernel.Get<IAgent<Exception>>(),
                c.Kernel.Get<IAgent<LogMessage>>()
            )).InSingletonScope();
            Bind<IBuildComponentService>().To<BuildComponentService>().InSingletonScope();
            Bind<IAddNewVariableService>().To<AddNewVariableService>().InSingletonScope();
            Bind<IChangeVariableService>().To<ChangeVariableService>().InSingletonScope();
            Bind<IRemoveVariableService>().To<RemoveVariableService>().InSingletonScope();
            Bind<IGenerateUniqueVariableNameService>().To<GenerateUniqueVariableNameService>().InTransientScope();
            // VariableTypeRepository is exposed only as IReplyAgent, with metadata marking it as
            // the variable type repository.
            Bind<IReplyAgent>().To<VariableTypeRepository>().InSingletonScope()
                .WithMetadata(injectAgentAttributeFullName, InjectingAgentType.VariableTypeRepository);
            Bind<IValidateVariablesService>().To<ValidateVariablesService>().InSingletonScope();
            // Transient, so every resolution starts a new dispatcher with confirmation instead of
            // sharing one; the sequential dispatcher below works the same way.
            Bind<IMessageDispatcherWithConfirmation>().ToMethod(c => Agents.StartMessageDispatcherWithConfirmation(
                c.Kernel.Get<IAgent<Exception>>(),
                c.Kernel.Get<IAgent<LogMessage>>(),
                7000)).InTransientScope();
            Bind<IResetAllService>().To<ResetAllService>().InSingletonScope();
            // A single binding covers two service types, so in singleton scope both interfaces
            // resolve to the same Serializer instance.
            Bind<IReplyAgent<ISerializerMessage>, IAgent<ISerializerMessage>>()
                .To<Serializer>().InSingletonScope();
            Bind<ISaveComponentService>().To<SaveComponentService>().InSingletonScope();
            Bind<ISequentiallyMessageDispatcher>().ToMethod(c => Agents.StartSequentiallyMessageDispatcher(
                c.Kernel.Get<IAgent<Exception>>(),
                c.Kernel.Get<IAgent<LogMessage>>())).InTransientScope();
            // One event store for the whole kernel, started with a single parallel processor.
            Bind<IEventStore>().ToMethod(c => Agents.StartEventStore(
                c.Kernel.Get<IAgent<Exception>>(),
                c.Kernel.Get<IAgent<LogMessage>>(),
                numberOfParallelProcessors: 1)).InSingletonScope();
            Bind<IRollbackComponentOrchestratorFactory>().To<RollbackComponentOrchestratorFactory>().InSingletonScope();
            // PresenterManager can be requested as IAgent, IReplyAgent or its own type, and each
            // request returns the same singleton; the metadata marks it as the presenter manager.
            Bind<IAgent, IReplyAgent, PresenterManager>().To<PresenterManager>()
                .InSingletonScope().WithMetadata(injectAgentAttributeFullName, InjectingAgentType.PresenterManager);
            Bind<IOpenComponentInEditorService>().To<OpenComponentInEditorService>().InSingletonScope();
            Bind<ProgramDocumentFactory>().ToSelf().InSingletonScope();
            Bind<FunctionDocumentFactory>().ToSelf().InSingletonScope();
            Bind<IFileSystemService>().To<FileSystemService>().InSingletonScope();
            Bind<IOpenFromFileServiceOrchestratorFactory>().To<OpenFromFileServiceOrchestratorFactory>().InSingletonScope();
            // Reads the arguments from the desktop lifetime once, at first resolution. If no
            // application is running, or the lifetime is not a classic desktop one, null arguments
            // are passed on.
            Bind<CommandLineArguments>().ToMethod(context =>
            {
                var lifetime = Avalonia.Application.Current?.ApplicationLifetime as IClassicDesktopStyleApplicationLifetime;
                return new CommandLineArguments(lifetime?.Args);
            }).InSingletonScope();
            // Loads the highlight brushes from an avares resource through IFileSystemService, so
            // that binding above must be resolvable; the selector is then built once.
            Bind<ICodeHighlightBrushesSelector>()
                .ToMethod(c => CodeHighlightBrushesSelector.From("avares://StEditor.Infrastructure/Assets/StCodeHighlight.axaml", c.Kernel.Get<IFileSystemService>()))
                .InSingletonScope();
            Bind<IOnlineVariableAdapter>().To<OnlineVariableReader>().InSingletonScope();
            Bind<IUpdateOnlineVariableService>().To<UpdateOnlineVariableService>().InSingletonScope();
            Bind<IChangeOnlineVariableService>().To<ChangeOnlineVariableService>().InSingletonScope();
            // Also built once through the file system service, which supplies its resources.
            Bind<IAutoCompletionWindow>()
                .ToMethod(c => AutoCompletionWindow.WithResourcesFrom(c.Kernel.Get<IFileSystemService>()))
                .InSingletonScope();
            Bind<IParseSourceCodeService>().To<ParseSourceCodeService>().InSingletonScope();
            // Each domain aggregate has its own singleton repository agent, selected by the
            // aggregate type in the generic interface.
            Bind<IRepositoryAgent<StEditor.Application.Domain.Function.Function>>()
                .To<FunctionRepository>().InSingletonScope();
            Bind<IRepositoryAgent<StEditor.Application.Domain.FunctionBlock.FunctionBlock>>()
                .To<FunctionBlockRepository>().InSingletonScope();
            Bind<IRepositoryAgent<StEditor.Application.Domain.DebugMode.DebugMode>>()
                .To<DebugModeRepository>().InSingletonScope();
            Bind<IInitializeStEditorService>().To<InitializeStEditorService>().InSingletonScope();
            Bind<IAddNewBreakpointServiceFactory>().To<AddNewBreakpointServiceFactory>().InSingletonScope();
            Bind<IUpdateComponentBreakpointsService>().To<UpdateComponentBreakpointsService>().InSingletonScope();
            Bind<IRemoveBreakpointServiceFactory>().To<RemoveBreakpointServiceFactory>().InSingletonScope();
            Bind<IActualizeBreakpointService>().To<ActualizeBreakpointService>().InSingletonScope();
            Bind<IEnableOnlineModeOrchestratorFactory>().To<EnableOnlineModeOrchestratorFactory>()
                .InSingletonScope();
            Bind<ISyncComponentNameOrchestratorFactory>().To<SyncComponentNameOrchestratorFactory>()
                .InSingletonScope();
            Bind<IChangeFileNameService>().To<ChangeFileNameService>().InSingletonScope();
            Bind<IRenameComponentOrchestratorFactory>().To<RenameComponentOrchestratorFactory>().InSingletonScope();
            Bind<IVerifyComponentOrchestratorFactory>().To<VerifyComponentOrchestratorFactory>().InSingletonScope();
            Bind<IUpdateDebuggerLocationServiceFactory>().To<UpdateDebuggerLocationServiceFactory>().InSingletonScope();
            Bind<IRemoveDebuggerLocationServiceFactory>().To<RemoveDebuggerLocationServiceFactory>().InSingletonScope();
            Bind<IDisableOnlineModeServiceFactory>().To<DisableOnlineModeServiceFactory>().InSingletonScope();
            Bind<IUpdateBreakpointCollectionServiceFactory>().To<UpdateBreakpointCollectionServiceFactory>().InSingletonScope();
            Bind<IPollBreakpointsService>().To<PollBreakpointsService>().InSingletonScope();

            // UpdateDiagnosticService and ComponentValidationThrottle are both bound to IAgent, as
            // PresenterManager is, and only their metadata values separate the three
            // registrations.
            Bind<IAgent>().To<UpdateDiagnosticService>().InSingletonScope()
                .WithMetadata(injectAgentAttributeFullName, InjectingAgentType.UpdateDiagnostic);
            Bind<IAgent>().To<ComponentValidationThrottle>().InSingletonScope()
                .WithMetadata(injectAgentAttributeFullName, InjectingAgentType.ComponentValidationThrottle);
            
            Bind<IInitializeTextDocumentServiceFactory>().To<InitializeTextDocumentServiceFactory>().InSingletonScope();
            Bind<IDiagnosticUnderlineBackgroundRendererFactory>().To<DiagnosticUnderlineBackgroundRendererFactory>().InSingletonScope();
            Bind<DiagnosticRangeNormalizer>().ToSelf().InSingletonScope();
            Bind<IRemoveOnlineVariablesService>().To<RemoveOnlineVariablesService>().InSingletonScope();
            Bind<IAddOnlineVariablesServiceFactory>().To<AddOnlineVariablesServiceFactory>().InSingletonScope();
            Bind<IVerifyOnlineVariableService>().To<VerifyOnlineVariableService>().InSingletonScope();
            Bind<IShowDebuggerLocationOrchestratorFactory>().To<ShowDebuggerLocationOrchestratorFactory>().InSingletonScope();
        }
    }
}
