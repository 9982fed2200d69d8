// Stand-in for the framework's view handling (Qiagen.ApplicationFramework.Presentation): which view
// belongs to which view model, and where a prepared view is shown.
namespace Qiagen.ApplicationFramework.Presentation
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using Qiagen.ApplicationFramework.Presentation.MVVM;
    using Unity;

    internal static class ViewPlacement
    {
        internal static readonly Dictionary<Type, Type> AssociatedViewTypes = new Dictionary<Type, Type>();

        internal static readonly Dictionary<Type, Type> AssociatedPreviewViewModelTypes = new Dictionary<Type, Type>();

        /// <summary>Creates the view injected for the view model's type, bound to the view model.</summary>
        internal static object CreateView(IUnityContainer container, object viewModel)
        {
            Type viewType;
            if (!AssociatedViewTypes.TryGetValue(viewModel.GetType(), out viewType))
            {
                throw new InvalidOperationException("No view is associated with " + viewModel.GetType().FullName + ".");
            }

            var view = (FrameworkElement)container.Resolve(viewType);
            view.DataContext = viewModel;
            return view;
        }

        /// <summary>Puts the view in the layout root of the shell window and gives the shell the title.</summary>
        internal static void ShowInShell(IUnityContainer container, object view, string title)
        {
            var shell = (Window)container.Resolve<IShell>();
            shell.Title = title;
            ((Panel)shell.Content).Children.Add((UIElement)view);
        }
    }
}

namespace Qiagen.ApplicationFramework.Presentation.Utility
{
    using Unity;

    public static class UnityContainerExtensions
    {
        /// <summary>The view that Prepare creates for view models of type TViewModel.</summary>
        public static void InjectAssociatedViewType<TViewModel, TView>(this IUnityContainer container)
        {
            ViewPlacement.AssociatedViewTypes[typeof(TViewModel)] = typeof(TView);
        }

        /// <summary>The view model that stands for the environment of TViewModel in the environment selector.</summary>
        public static void InjectAssociatedPreviewViewModelType<TViewModel, TPreviewViewModel>(this IUnityContainer container)
        {
            ViewPlacement.AssociatedPreviewViewModelTypes[typeof(TViewModel)] = typeof(TPreviewViewModel);
        }
    }
}
