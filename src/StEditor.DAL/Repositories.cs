/*
 * Declares the data-access agents: a repository for each of the four domain types through
 * IRepositoryAgent<T>, a reply agent for variable types, and a serializer.
 */
using AgentModel.Contract;
using StEditor.Application.Domain;
using StEditor.Application.Messages;

namespace StEditor.DAL
{
    public class ProgramRepository : IRepositoryAgent<StEditor.Application.Domain.ProgramCode.Program>;
    public class FunctionRepository : IRepositoryAgent<StEditor.Application.Domain.Function.Function>;
    public class FunctionBlockRepository : IRepositoryAgent<StEditor.Application.Domain.FunctionBlock.FunctionBlock>;
    public class DebugModeRepository : IRepositoryAgent<StEditor.Application.Domain.DebugMode.DebugMode>;
    public class VariableTypeRepository : IReplyAgent;
    /// <summary>
    /// The tests resolve both of its contracts to one instance.
    /// </summary>
    public class Serializer : IReplyAgent<ISerializerMessage>, IAgent<ISerializerMessage>;
}
