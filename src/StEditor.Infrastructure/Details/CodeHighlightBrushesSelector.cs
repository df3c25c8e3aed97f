/*
 * Gives highlighting code its brushes by name; From reads the resources once through
 * IFileSystemService, and every BrushFor call reuses them.
 */
using System;
using Avalonia.Controls;
using Avalonia.Media;
using StEditor.Application.ApplicationLayer;

namespace StEditor.Infrastructure.Details
{
    public interface ICodeHighlightBrushesSelector
    {
        IBrush BrushFor(string highlightName);
    }

    /// <summary>Gives the brush for a highlight name from a resource dictionary loaded once at a URI.</summary>
    public class CodeHighlightBrushesSelector : ICodeHighlightBrushesSelector
    {
        private readonly IResourceDictionary _brushes;

        private CodeHighlightBrushesSelector(IResourceDictionary brushes)
        {
            _brushes = brushes;
        }

        /// <summary>
        /// new Uri throws UriFormatException on a relative or malformed string, and the cast throws
        /// if the loaded resource is not a dictionary.
        /// </summary>
        public static CodeHighlightBrushesSelector From(string uri, IFileSystemService fileSystemService) =>
            new((IResourceDictionary)fileSystemService.Load(new Uri(uri)));

        public IBrush BrushFor(string highlightName) => (IBrush)_brushes[highlightName];
    }
}
