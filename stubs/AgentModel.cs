// Stand-in for the host's AgentModel library: the agent contracts that the plug-in names, and started
// agents that keep what they were started with.
using System;
using AgentModel.Contract;
using AgentModel.Implementations;

namespace AgentModel.Contract
{
    public interface IAgent;
    public interface IAgent<T>;
    public interface IReplyAgent;
    public interface IReplyAgent<T>;
    public class LogMessage;
}

namespace AgentModel
{
    public interface IDomainHandlers;
    public interface IMessageDispatcherWithConfirmation;
    public interface ISequentiallyMessageDispatcher;
    public interface IEventStore;

    public static class Agents
    {
        public static IDomainHandlers StartDomainHandlers(IAgent<Exception> errorHandler, IAgent<LogMessage> logAgent) =>
            new StartedAgent(errorHandler, logAgent);

        public static IMessageDispatcherWithConfirmation StartMessageDispatcherWithConfirmation(
            IAgent<Exception> errorHandler, IAgent<LogMessage> logAgent, int confirmationTimeout) =>
            new StartedAgent(errorHandler, logAgent, ConfirmationTimeout: confirmationTimeout);

        public static ISequentiallyMessageDispatcher StartSequentiallyMessageDispatcher(
            IAgent<Exception> errorHandler, IAgent<LogMessage> logAgent) =>
            new StartedAgent(errorHandler, logAgent);

        public static IEventStore StartEventStore(
            IAgent<Exception> errorHandler, IAgent<LogMessage> logAgent, int numberOfParallelProcessors) =>
            new StartedAgent(errorHandler, logAgent, NumberOfParallelProcessors: numberOfParallelProcessors);
    }
}

namespace AgentModel.Implementations
{
    public record StartedAgent(
        IAgent<Exception> ErrorHandler,
        IAgent<LogMessage> LogAgent,
        int ConfirmationTimeout = 0,
        int NumberOfParallelProcessors = 0)
        : IDomainHandlers, IMessageDispatcherWithConfirmation, ISequentiallyMessageDispatcher, IEventStore;
}
