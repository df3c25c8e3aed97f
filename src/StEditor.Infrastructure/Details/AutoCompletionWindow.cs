using StEditor.Application.ApplicationLayer;

namespace StEditor.Infrastructure.Details
{
    /// <summary>The completion window shared by all editors, with the service it takes its resources from.</summary>
    public class AutoCompletionWindow : IAutoCompletionWindow
    {
        private readonly IFileSystemService _fileSystemService;

        private AutoCompletionWindow(IFileSystemService fileSystemService)
        {
            _fileSystemService = fileSystemService;
        }

        public static AutoCompletionWindow WithResourcesFrom(IFileSystemService fileSystemService) => new(fileSystemService);
    }
}
