namespace RGAMBackupTool.Dialogs
{
    using System.Diagnostics.CodeAnalysis;
    using Microsoft.Practices.Composite.Regions;
    using Unity;
    using Qiagen.ApplicationFramework.Presentation.MVVM;

    /// <summary>
    /// This class contains the logic for the Main region view.
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design",
        "CA1063:ImplementIDisposableCorrectly", Justification = "JD: Currently implementation is pending and will be covered in future tasks.")]
    public class MainRegionViewModel : ViewModelBase, IMainRegionViewModel
    {
        /// <summary>
        /// The status bar view model.
        /// </summary>
        private IStatusBarViewModel statusBarViewModel;

        /// <summary>
        /// The menu bar view model.
        /// </summary>
        private IMenuBarViewModel menuBarViewModel;

        /// <summary>
        /// The environment selector view model.
        /// </summary>
        private IEnvironmentSelectorViewModel environmentSelectorViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="MainRegionViewModel"/> class.
        /// </summary>
        /// <param name="container">
        /// The container.
        /// </param>
        public MainRegionViewModel(IUnityContainer container)
            : base(container)
        {
            // Child view models are created only on activation, not in the constructor, so they
            // exist only while this view model is active.
            this.DisplayName = "MainRegion";
        }

        /// <summary>
        /// Shows the basic dialogs.
        /// </summary>
        private void ShowBasicDialogs()
        {
            // Each child is prepared into the region of the same name declared in
            // MainRegionView.xaml; the region names must match exactly.
            var regionManager = this.Container.Resolve<IRegionManager>();
            this.statusBarViewModel = this.Container.Resolve<IStatusBarViewModel>();
            this.statusBarViewModel.Prepare(regionManager, "StatusBarRegion", true);
            this.statusBarViewModel.Activate();

            this.menuBarViewModel = this.Container.Resolve<IMenuBarViewModel>();
            this.menuBarViewModel.Prepare(regionManager, "MenuBarRegion", true);
            this.menuBarViewModel.Activate();
        }

        /// <summary>
        /// Disposes the basic dialogs.
        /// </summary>
        private void DisposeBasicDialogs()
        {
            // The null checks and the resetting to null let deactivation run safely even if
            // activation never ran or failed partway.
            if (this.statusBarViewModel != null)
            {
                this.statusBarViewModel.Dispose();
                this.statusBarViewModel = null;
            }

            if (this.menuBarViewModel != null)
            {
                this.menuBarViewModel.Dispose();
                this.menuBarViewModel = null;
            }
        }

        /// <summary>
        /// Shows the main dialogs.
        /// </summary>
        private void ShowMainDialogs()
        {
            var regionManager = this.Container.Resolve<IRegionManager>();

            this.environmentSelectorViewModel = this.Container.Resolve<IEnvironmentSelectorViewModel>();
            this.environmentSelectorViewModel.Prepare(regionManager, "MainEnvironmentSelectorRegion");
            this.environmentSelectorViewModel.Activate();
            // Backup is activated here so the application starts with backup selected. The key
            // must match an id registered in EnvironmentConfigurationProvider.
            this.environmentSelectorViewModel.ActivateEnvironmentByKey("Backup");
        }

        /// <summary>
        /// Disposes the main dialogs.
        /// </summary>
        private void DisposeMainDialogs()
        {
            if (this.environmentSelectorViewModel != null)
            {
                this.environmentSelectorViewModel.Dispose();
                this.environmentSelectorViewModel = null;
            }
        }

        /// <summary>
        /// Will be called on activate.
        /// </summary>
        protected override void OnActivate()
        {
            base.OnActivate();

            // The menu and status bars are shown before the environment selector, and both are
            // placed into regions of this view.
            this.ShowBasicDialogs();
            this.ShowMainDialogs();
        }

        /// <summary>
        /// Will be called on deactivate.
        /// </summary>
        protected override void OnDeactivate()
        {
            base.OnDeactivate();

            // Disposal follows the same order as creation, bars first and then the selector;
            // nothing here depends on reversing that order.
            this.DisposeBasicDialogs();
            this.DisposeMainDialogs();
        }
    }
}
