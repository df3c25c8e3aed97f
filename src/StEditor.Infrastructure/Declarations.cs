/*
 * Declares the infrastructure classes that the plug-in hands the host or binds: message adapters
 * as IMessageConsumer, document factories as IDocumentFactoryV2, agents, a presenter and its view,
 * and implementations of application-layer contracts.
 */
using AgentModel.Contract;
using Avalonia.Controls;
using EditorModule.MessageSystem;
using StEditor.Application.ApplicationLayer;

namespace StEditor.Infrastructure.Adapters
{
    public class ProgramMessageAdapter : IMessageConsumer;
    public class FunctionMessageAdapter : IMessageConsumer;
    public class FunctionBlockMessageAdapter : IMessageConsumer;
    public class GlobalVariableListMessageAdapter : IMessageConsumer;
    public class ProgramDocumentFactory : IDocumentFactoryV2;
    public class FunctionDocumentFactory : IDocumentFactoryV2;
    public class FunctionBlockDocumentFactory : IDocumentFactoryV2;
    /// <summary>
    /// Implements both agent contracts; the tests get one instance from the class itself and from
    /// either contract under the PresenterManager tag.
    /// </summary>
    public class PresenterManager : IAgent, IReplyAgent;
}

namespace StEditor.Infrastructure.Adapters.Presenters
{
    public class EditorPresenter;
}

namespace StEditor.Infrastructure.Adapters.Lsp
{
    /// <summary>
    /// Resolved as the IAgent tagged UpdateDiagnostic in the tests.
    /// </summary>
    public class UpdateDiagnosticService : IAgent;
    public class ComponentValidationThrottle : IAgent;
    public class DiagnosticRangeNormalizer;
}

namespace StEditor.Infrastructure.Details
{
    public class TaskDelayService : ITaskDelayService;
    public class OnlineVariableReader : IOnlineVariableAdapter;
    public interface IAutoCompletionWindow;
    public interface IDiagnosticUnderlineBackgroundRendererFactory;
    public class DiagnosticUnderlineBackgroundRendererFactory : IDiagnosticUnderlineBackgroundRendererFactory;
}

namespace StEditor.Infrastructure.Details.Views
{
    public class EditorView : UserControl;
}
