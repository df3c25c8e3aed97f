/*
 * Loads the Avalonia XAML resource at a URI and returns it untyped for the caller to cast.
 */
using System;
using Avalonia.Markup.Xaml;
using StEditor.Application.ApplicationLayer;

namespace StEditor.Infrastructure.Details
{
    public class FileSystemService : IFileSystemService
    {
        public object Load(Uri uri) => AvaloniaXamlLoader.Load(uri);
    }
}
