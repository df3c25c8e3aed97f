using System.Collections.Generic;
using Ninject;

namespace StEditor.Application
{
    /// <summary>
    /// Picks, among agents that share the IAgent or IReplyAgent contract, the one whose binding is
    /// tagged with this agent type.
    /// </summary>
    public class InjectAgentAttribute : ConstraintAttribute
    {
        private readonly InjectingAgentType _agentType;

        public InjectAgentAttribute(InjectingAgentType agentType)
        {
            _agentType = agentType;
        }

        public override bool Matches(IReadOnlyDictionary<string, object> metadata) =>
            metadata.TryGetValue(typeof(InjectAgentAttribute).FullName, out var agentType)
            && Equals(agentType, _agentType);
    }
}
