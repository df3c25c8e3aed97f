/*
 * Declares the contracts of the editor's application layer, each paired with the class that
 * implements it. It also declares the domain types, the repository contract and the message
 * contract that other projects build on. Infrastructure classes implement ITaskDelayService,
 * IOnlineVariableAdapter and IFileSystemService. Data-access classes implement IRepositoryAgent<T>
 * and take ISerializerMessage. Apart from IFileSystemService.Load and the two types at the top,
 * each type here has no members, so a kernel builds each class through its implicit parameterless
 * constructor without resolving anything else.
 */
namespace StEditor.Application
{
    /// <summary>
    /// Each value tags an agent binding. InjectAgentAttribute compares it with Equals against the
    /// metadata stored under its own full type name, so the stored value has to be this enum and
    /// not its number. In the tests, VariableTypeRepository picks the IReplyAgent of that name.
    /// PresenterManager picks one PresenterManager instance for both IAgent and IReplyAgent, and
    /// UpdateDiagnostic picks UpdateDiagnosticService.
    /// </summary>
    public enum InjectingAgentType { VariableTypeRepository, PresenterManager, UpdateDiagnostic, ComponentValidationThrottle }
    /// <summary>
    /// As a record, two instances holding the same array reference compare equal; Args is not
    /// checked here, and the kernel in the tests hands out one whose Args is null.
    /// </summary>
    public record CommandLineArguments(string[] Args);
}

namespace StEditor.Application.ApplicationLayer
{
    public interface IFileSystemService
    {
        /// <summary>
        /// Returns the loaded object untyped and callers cast it, as CodeHighlightBrushesSelector
        /// does to IResourceDictionary, so a resource of another kind fails at the caller with
        /// InvalidCastException.
        /// </summary>
        object Load(System.Uri uri);
    }
    public interface ITaskDelayService;
    public interface IOnlineVariableAdapter;
    public interface IAddNewComponentService;
    /// <summary>
    /// Each service below pairs a contract with one class that implements it; with no constructor
    /// declared, building one needs no other binding.
    /// </summary>
    public class AddNewComponentService : IAddNewComponentService;
    public interface IRemoveComponentService;
    public class RemoveComponentService : IRemoveComponentService;
    public interface IBuildComponentService;
    public class BuildComponentService : IBuildComponentService;
    public interface IAddNewVariableService;
    public class AddNewVariableService : IAddNewVariableService;
    public interface IChangeVariableService;
    public class ChangeVariableService : IChangeVariableService;
    public interface IRemoveVariableService;
    public class RemoveVariableService : IRemoveVariableService;
    public interface IGenerateUniqueVariableNameService;
    public class GenerateUniqueVariableNameService : IGenerateUniqueVariableNameService;
    public interface IValidateVariablesService;
    public class ValidateVariablesService : IValidateVariablesService;
    public interface IResetAllService;
    public class ResetAllService : IResetAllService;
    public interface ISaveComponentService;
    public class SaveComponentService : ISaveComponentService;
    public interface IRollbackComponentOrchestratorFactory;
    public class RollbackComponentOrchestratorFactory : IRollbackComponentOrchestratorFactory;
    public interface IOpenComponentInEditorService;
    public class OpenComponentInEditorService : IOpenComponentInEditorService;
    public interface IUpdateOnlineVariableService;
    public class UpdateOnlineVariableService : IUpdateOnlineVariableService;
    public interface IChangeOnlineVariableService;
    public class ChangeOnlineVariableService : IChangeOnlineVariableService;
    public interface IParseSourceCodeService;
    public class ParseSourceCodeService : IParseSourceCodeService;
    public interface IInitializeStEditorService;
    public class InitializeStEditorService : IInitializeStEditorService;
    public interface IEnableOnlineModeOrchestratorFactory;
    public class EnableOnlineModeOrchestratorFactory : IEnableOnlineModeOrchestratorFactory;
    public interface ISyncComponentNameOrchestratorFactory;
    public class SyncComponentNameOrchestratorFactory : ISyncComponentNameOrchestratorFactory;
    public interface IChangeFileNameService;
    public class ChangeFileNameService : IChangeFileNameService;
    public interface IRenameComponentOrchestratorFactory;
    public class RenameComponentOrchestratorFactory : IRenameComponentOrchestratorFactory;
    public interface IVerifyComponentOrchestratorFactory;
    public class VerifyComponentOrchestratorFactory : IVerifyComponentOrchestratorFactory;
    public interface IInitializeTextDocumentServiceFactory;
    public class InitializeTextDocumentServiceFactory : IInitializeTextDocumentServiceFactory;
    public interface IRemoveOnlineVariablesService;
    public class RemoveOnlineVariablesService : IRemoveOnlineVariablesService;
    public interface IVerifyOnlineVariableService;
    public class VerifyOnlineVariableService : IVerifyOnlineVariableService;
}

namespace StEditor.Application.ApplicationLayer.Debug
{
    public interface IAddNewBreakpointServiceFactory;
    public class AddNewBreakpointServiceFactory : IAddNewBreakpointServiceFactory;
    public interface IUpdateComponentBreakpointsService;
    public class UpdateComponentBreakpointsService : IUpdateComponentBreakpointsService;
    public interface IRemoveBreakpointServiceFactory;
    public class RemoveBreakpointServiceFactory : IRemoveBreakpointServiceFactory;
    public interface IActualizeBreakpointService;
    public class ActualizeBreakpointService : IActualizeBreakpointService;
    public interface IUpdateDebuggerLocationServiceFactory;
    public class UpdateDebuggerLocationServiceFactory : IUpdateDebuggerLocationServiceFactory;
    public interface IRemoveDebuggerLocationServiceFactory;
    public class RemoveDebuggerLocationServiceFactory : IRemoveDebuggerLocationServiceFactory;
    public interface IDisableOnlineModeServiceFactory;
    public class DisableOnlineModeServiceFactory : IDisableOnlineModeServiceFactory;
    public interface IPollBreakpointsService;
    public class PollBreakpointsService : IPollBreakpointsService;
    public interface IShowDebuggerLocationOrchestratorFactory;
    public class ShowDebuggerLocationOrchestratorFactory : IShowDebuggerLocationOrchestratorFactory;
}

namespace StEditor.Application.ApplicationLayer.Debug.UpdateBreakpointCollectionOrchestrator
{
    public interface IUpdateBreakpointCollectionServiceFactory;
    public class UpdateBreakpointCollectionServiceFactory : IUpdateBreakpointCollectionServiceFactory;
}

namespace StEditor.Application.ApplicationLayer.OpenFromFileSaga
{
    public interface IOpenFromFileServiceOrchestratorFactory;
    public class OpenFromFileServiceOrchestratorFactory : IOpenFromFileServiceOrchestratorFactory;
}

namespace StEditor.Application.ApplicationLayer.AddOnlineVariablesSaga
{
    public interface IAddOnlineVariablesServiceFactory;
    public class AddOnlineVariablesServiceFactory : IAddOnlineVariablesServiceFactory;
}

namespace StEditor.Application.Domain
{
    /// <summary>
    /// Implemented by the data-access repositories, one per domain type: Program, Function,
    /// FunctionBlock and DebugMode.
    /// </summary>
    public interface IRepositoryAgent<T>;
}

namespace StEditor.Application.Domain.ProgramCode
{
    /// <summary>
    /// The data-access code names this type in full as
    /// StEditor.Application.Domain.ProgramCode.Program.
    /// </summary>
    public class Program;
}

namespace StEditor.Application.Domain.Function
{
    public class Function;
}

namespace StEditor.Application.Domain.FunctionBlock
{
    public class FunctionBlock;
}

namespace StEditor.Application.Domain.DebugMode
{
    public class DebugMode;
}

namespace StEditor.Application.Messages
{
    /// <summary>
    /// Message contract of the data-access Serializer, which both replies to it and receives it.
    /// </summary>
    public interface ISerializerMessage;
}
