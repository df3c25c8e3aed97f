// Stand-in for the editor host's EditorModule library: the plug-in contract that the host loads.
using System.Collections.Generic;
using Avalonia.Controls.Templates;

namespace EditorModule.MessageSystem
{
    public interface IMessageConsumer;
    public interface IDocumentFactoryV2;
    public interface IEventHandler;

    public abstract class PluginCompositionRoot
    {
        public abstract IDataTemplate ViewLocator { get; }

        public abstract IEnumerable<IMessageConsumer> GetMessageConsumersV2();

        public abstract IEnumerable<IDocumentFactoryV2> GetDocumentFactoryV2();
    }
}
