/*
 * Tests what the plug-in root gives the host: its message adapters, its document factories in a
 * set order, a view locator, and the grid themes it adds to the running Avalonia application. Each
 * test builds its own root from member-less host agents, on the headless application that TestHost
 * sets up.
 */
using System;
using System.Linq;
using AgentModel.Contract;
using Avalonia.Headless.XUnit;
using Avalonia.Markup.Xaml.Styling;
using LanguageServerProxy.Messages;
using StEditor.Infrastructure.Adapters;
using StEditor.Infrastructure.Adapters.Presenters;
using StEditor.Infrastructure.Details.Views;
using Xunit;

namespace StEditor.Tests
{
    public class CompositionRootTests
    {
        private static CompositionRoot Plugin() => new(
            new HostAgent<Exception>(), new HostAgent<LogMessage>(), new HostEventHandler(), new HostAgent<ILanguageServerMessage>());

        [AvaloniaFact]
        public void HandsTheHostTheFourMessageAdaptersOnEveryCall()
        {
            var plugin = Plugin();
            var consumers = plugin.GetMessageConsumersV2().ToList();

            Assert.Equal(
                [typeof(ProgramMessageAdapter), typeof(FunctionMessageAdapter), typeof(FunctionBlockMessageAdapter), typeof(GlobalVariableListMessageAdapter)],
                consumers.Select(c => c.GetType()));
            // Sequences compare element by element and these classes keep reference equality, so a
            // second call has to return the very same adapters.
            Assert.Equal(consumers, plugin.GetMessageConsumersV2());
        }

        [AvaloniaFact]
        public void HandsTheHostTheThreeDocumentFactoriesInOrderOnEveryCall()
        {
            var plugin = Plugin();
            var factories = plugin.GetDocumentFactoryV2().ToList();

            // This order differs from that of the message adapters: Function comes before Program
            // here.
            Assert.Equal(
                [typeof(FunctionDocumentFactory), typeof(ProgramDocumentFactory), typeof(FunctionBlockDocumentFactory)],
                factories.Select(f => f.GetType()));
            Assert.Equal(factories, plugin.GetDocumentFactoryV2());
        }

        [AvaloniaFact]
        public void ViewLocatorBuildsTheViewOfAPresenterAndMatchesNothingElse()
        {
            var viewLocator = Plugin().ViewLocator;

            Assert.IsType<EditorView>(viewLocator.Build(new EditorPresenter()));
            Assert.False(viewLocator.Match(new object()));
            // Null must give false, not a NullReferenceException.
            Assert.False(viewLocator.Match(null));
        }

        [AvaloniaFact]
        public void AddsTheDataGridAndTreeDataGridThemesThatLoad()
        {
            var styles = Avalonia.Application.Current.Styles;
            var before = styles.Count;

            Plugin();

            // Only the styles that the constructor added are taken, counted from the size before
            // it ran; the cast fails the test if any of them is not a StyleInclude.
            var added = styles.Skip(before).Cast<StyleInclude>().ToList();
            Assert.Equal(
                ["avares://Avalonia.Controls.DataGrid/Themes/Fluent.xaml", "avares://Avalonia.Controls.TreeDataGrid/Themes/Fluent.axaml"],
                added.Select(s => s.Source.ToString()));
            Assert.All(added, s => Assert.NotNull(s.Loaded));
        }
    }
}
