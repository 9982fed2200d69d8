namespace RGAMBackupTool
{
    using System.Windows;
    using Microsoft.Practices.Composite.Modularity;
    using Microsoft.Practices.Composite.Regions;
    using Unity;
    using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
    using Qiagen.ApplicationFramework.Presentation.MVVM;
    using RGAMBackupTool.Dialogs;

    /// <summary>
    /// The Bootstrapper for this Application
    /// </summary>
    [QiagenExcludeFromCodeCoverage("It does not make sense to cover the bootstrapper via unit tests since it is only the starting point of the application without any business logic.", ApprovedBy = "jdoe", ApprovedOn = "2016-05-19")]
    public class RGAMBackupToolBootstrapper : QiagenBootstrapper
    {
        /// <summary>
        /// ViewModel of the MainRegion
        /// </summary>
        private IMainRegionViewModel mainRegionViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="RGAMBackupToolBootstrapper"/> class.
        /// </summary>
        /// <param name="app">The running application</param>
        public RGAMBackupToolBootstrapper(Application app) : base(app)
        {
        }

        /// <summary>
        /// Create Shell
        /// </summary>
        /// <returns>Non-generic UIElement</returns>
        protected override DependencyObject CreateShell()
        {
            // The shell is registered as IShell so that services resolved later can reach the main
            // window through the container.
            Shell shell = new Shell();

            Container.RegisterInstance<IShell>(shell);

            return shell;
        }

        /// <summary>
        /// Initialize Shell
        /// </summary>
        [QiagenExcludeFromCodeCoverage("It does not make sense to cover the shell creation via unit tests since it is only the starting point of the application without any business logic.", ApprovedBy = "jdoe", ApprovedOn = "2016-09-02")]
        protected override void InitializeShell()
        {
            base.InitializeShell();

            // The main window is assigned before it is shown, because the deferred call below
            // shows Application.Current.MainWindow and not the shell directly.
            Application.Current.MainWindow = (Window)this.Shell;

            SplashScreen splash = new SplashScreen("Images/SplashScreen.png");
            // Both false arguments keep the splash from closing and from staying on top by itself,
            // so it stays up until the deferred close below.
            splash.Show(false, false);

            // Queued on the dispatcher so the splash closes and the window appears only after the
            // current startup work on the UI thread has finished.
            this.Shell.Dispatcher.BeginInvoke(new System.Action(() =>
            {
                // The splash fades out over half a second.
                splash.Close(System.TimeSpan.FromMilliseconds(500));
                Application.Current.MainWindow.Show();
            }));
        }

        /// <summary>
        /// Initializes the modules
        /// </summary>
        protected override void InitializeModules()
        {
            base.InitializeModules();

            IEnvironmentConfigurationProvider environmentConfigurationProvider = Container.Resolve<IEnvironmentConfigurationProvider>();
            // Runs after the base module initialization so that modules are loaded before the
            // environment is configured and the main region is prepared.
            environmentConfigurationProvider.Configure();

            var regionManager = Container.Resolve<IRegionManager>();

            this.mainRegionViewModel = Container.Resolve<IMainRegionViewModel>();
            this.mainRegionViewModel.Prepare(regionManager, Resources.Labels.RGAMBackupTool_Title, false);
            this.mainRegionViewModel.Activate();
        }

        /// <summary>
        /// Configures the container.
        /// </summary>
        protected override void ConfigureContainer()
        {
            base.ConfigureContainer();

            this.Container.RegisterType<IEnvironmentConfigurationProvider, EnvironmentConfigurationProvider>();
        }

        /// <summary>
        /// Override to provide a module catalog. Default uses app.config to read all module configurations.
        /// </summary>
        /// <returns>The module catalog with module definitions.</returns>
        protected override IModuleCatalog CreateModuleCatalog()
        {
            // This uses the app.config to configure all modules that has to be loaded.
            var catalog = new ConfigurationModuleCatalog();
            // MainModule is added in code on top of whatever the configuration file lists, so it
            // is loaded even when the configuration file does not list it.
            catalog.AddModule(typeof(MainModule));

            return catalog;
        }
    }
}
