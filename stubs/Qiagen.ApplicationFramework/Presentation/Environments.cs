// Stand-in for the framework's environments (Qiagen.ApplicationFramework.Presentation.Environments):
// the registered environments of the program, the selector that lists them by group and shows the
// active one, and the base of the environment view models.
namespace Qiagen.ApplicationFramework.Presentation.Environments
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Practices.Composite.Regions;
    using Qiagen.ApplicationFramework.Presentation.Commands;
    using Qiagen.ApplicationFramework.Presentation.MVVM;
    using Qiagen.ApplicationFramework.Presentation.Regions;
    using Qiagen.ApplicationFramework.Presentation.Utility;
    using Unity;

    public interface IApplicationEnvironment
    {
        string Id { get; }

        string DisplayName { get; }

        string GroupName { get; }

        /// <summary>The view model that is shown while the environment is active.</summary>
        Type ViewModelType { get; }
    }

    /// <summary>An environment shown with one icon each for active, enabled and disabled.</summary>
    public class SimpleIconSetApplicationEnvironment : IApplicationEnvironment
    {
        public SimpleIconSetApplicationEnvironment(string id)
        {
            this.Id = id;
        }

        public string Id { get; private set; }

        public string DisplayName { get; set; }

        public string GroupName { get; set; }

        public Type ViewModelType { get; set; }

        public Uri ActiveIconUri { get; set; }

        public Uri EnabledIconUri { get; set; }

        public Uri DisabledIconUri { get; set; }
    }

    public interface IEnvironmentRegistry
    {
        IEnumerable<IApplicationEnvironment> Environments { get; }

        void AddEnvironment(IApplicationEnvironment environment);
    }

    public class EnvironmentRegistry : IEnvironmentRegistry
    {
        private readonly List<IApplicationEnvironment> environments = new List<IApplicationEnvironment>();

        public IEnumerable<IApplicationEnvironment> Environments
        {
            get { return this.environments; }
        }

        public void AddEnvironment(IApplicationEnvironment environment)
        {
            this.environments.Add(environment);
        }
    }

    /// <summary>The entry of an environment in the selector.</summary>
    public interface IEnvironmentViewModel : IViewModel
    {
        IApplicationEnvironment ApplicationEnvironment { get; }
    }

    /// <summary>Base of the view models that an environment shows.</summary>
    public abstract class EnvironmentViewModelBase : ViewModelBase
    {
        protected EnvironmentViewModelBase(IUnityContainer container)
            : base(container)
        {
        }
    }

    /// <summary>
    /// Lists the registered environments, one entry view model each, and shows the view model of
    /// the active environment in the environment region.
    /// </summary>
    public abstract class EnvironmentSelectorViewModelBase : ViewModelBase
    {
        private readonly IEnvironmentRegistry environmentRegistry;
        private readonly List<DefaultEnvironmentPreviewViewModel> environmentViewModels = new List<DefaultEnvironmentPreviewViewModel>();
        private IViewModel activeEnvironmentViewModel;

        protected EnvironmentSelectorViewModelBase(IUnityContainer container, IEnvironmentRegistry environmentRegistry)
            : base(container)
        {
            this.environmentRegistry = environmentRegistry;
        }

        /// <summary>The entries of the environments registered under the group name.</summary>
        protected IEnumerable<IViewModel> GetAllRegisteredViewModels(string groupName)
        {
            return this.environmentViewModels.Where(viewModel => viewModel.ApplicationEnvironment.GroupName == groupName);
        }

        /// <summary>Shows the view model of the environment with the key and marks its entry active.</summary>
        public void ActivateEnvironmentByKey(string environmentKey)
        {
            var entry = this.environmentViewModels.First(viewModel => viewModel.ApplicationEnvironment.Id == environmentKey);

            if (this.activeEnvironmentViewModel != null)
            {
                this.activeEnvironmentViewModel.Dispose();
            }

            foreach (var environmentViewModel in this.environmentViewModels)
            {
                environmentViewModel.IsSelected = environmentViewModel == entry;
            }

            this.activeEnvironmentViewModel = (IViewModel)this.Container.Resolve(entry.ApplicationEnvironment.ViewModelType);
            this.activeEnvironmentViewModel.Prepare(this.Container.Resolve<IRegionManager>(), StandardRegionNames.EnvironmentRegion);
            this.activeEnvironmentViewModel.Activate();
        }

        protected virtual void OnEnvironmentViewModelsCollectionChanged()
        {
        }

        /// <summary>Creates the entries of the registered environments.</summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            this.environmentViewModels.Clear();
            foreach (var environment in this.environmentRegistry.Environments)
            {
                Type previewType;
                if (!ViewPlacement.AssociatedPreviewViewModelTypes.TryGetValue(environment.ViewModelType, out previewType))
                {
                    previewType = typeof(DefaultEnvironmentPreviewViewModel);
                }

                var entry = (DefaultEnvironmentPreviewViewModel)this.Container.Resolve(previewType);
                entry.ApplicationEnvironment = environment;
                entry.ActivateCommand = new QiagenCommand(entry, a => this.ActivateEnvironmentByKey(environment.Id), null);
                this.environmentViewModels.Add(entry);
            }

            this.OnEnvironmentViewModelsCollectionChanged();
        }

        protected override void OnRelease()
        {
            if (this.activeEnvironmentViewModel != null)
            {
                this.activeEnvironmentViewModel.Dispose();
                this.activeEnvironmentViewModel = null;
            }

            base.OnRelease();
        }
    }
}

namespace Qiagen.ApplicationFramework.Presentation.Utility
{
    using System;
    using Qiagen.ApplicationFramework.Presentation.Commands;
    using Qiagen.ApplicationFramework.Presentation.Environments;
    using Qiagen.ApplicationFramework.Presentation.MVVM;
    using Unity;

    /// <summary>
    /// The entry of an environment in the selector: its name, its icon for the state it is in, and
    /// the command that makes it the active environment.
    /// </summary>
    public class DefaultEnvironmentPreviewViewModel : ViewModelBase, IEnvironmentViewModel
    {
        private bool isSelected;

        public DefaultEnvironmentPreviewViewModel(IUnityContainer container)
            : base(container)
        {
        }

        public IApplicationEnvironment ApplicationEnvironment { get; internal set; }

        public QiagenCommand ActivateCommand { get; internal set; }

        /// <summary>Whether this is the active environment.</summary>
        public bool IsSelected
        {
            get
            {
                return this.isSelected;
            }

            internal set
            {
                this.isSelected = value;
                this.OnPropertyChanged("IsSelected");
                this.OnPropertyChanged("IconUri");
            }
        }

        /// <summary>The active or the enabled icon of an environment with an icon set.</summary>
        public Uri IconUri
        {
            get
            {
                var environment = this.ApplicationEnvironment as SimpleIconSetApplicationEnvironment;
                if (environment == null)
                {
                    return null;
                }

                return this.isSelected ? environment.ActiveIconUri : environment.EnabledIconUri;
            }
        }
    }
}

namespace Qiagen.ApplicationFramework.Presentation.Regions
{
    /// <summary>The names of the regions the framework's own views hold.</summary>
    public class StandardRegionNames
    {
        /// <summary>The region of the environment selector that shows the active environment.</summary>
        public const string EnvironmentRegion = "EnvironmentRegion";
    }
}
