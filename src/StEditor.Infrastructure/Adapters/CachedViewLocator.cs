using System;
using System.Collections.Generic;
using Avalonia.Controls;
using Avalonia.Controls.Templates;

namespace StEditor.Infrastructure.Adapters
{
    /// <summary>
    /// Finds the view of a presenter by mapping the presenter's type name to a view type name in the
    /// same assembly; the mapping and the look-up run once per presenter type.
    /// </summary>
    public class CachedViewLocator : IDataTemplate
    {
        private readonly Func<string, string> _viewTypeName;
        private readonly Dictionary<Type, Type> _viewTypes = new();

        public CachedViewLocator(Func<string, string> viewTypeName)
        {
            _viewTypeName = viewTypeName;
        }

        public bool Match(object data) => data != null && ViewTypeOf(data.GetType()) != null;

        public Control Build(object param) => (Control)Activator.CreateInstance(ViewTypeOf(param.GetType()));

        private Type ViewTypeOf(Type presenterType)
        {
            if (!_viewTypes.TryGetValue(presenterType, out var viewType))
            {
                var viewTypeName = _viewTypeName(presenterType.FullName);
                viewType = viewTypeName == null ? null : presenterType.Assembly.GetType(viewTypeName);
                _viewTypes[presenterType] = viewType;
            }
            return viewType;
        }
    }
}
