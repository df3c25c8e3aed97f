// Stand-in for the editor host's LanguageServerProxy library: the message contract of its language server agent.
namespace LanguageServerProxy.Messages
{
    public interface ILanguageServerMessage;
}
