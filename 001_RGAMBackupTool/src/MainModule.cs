/*
 * Registers the tool's views, view models and services with the Unity container when Prism's
 * module loader initializes the module. The container comes in through the constructor and is kept
 * in a read-only field. Initialize then hands off to RegisterViewsAndServices, which maps
 * interfaces to classes for the main region, menu bar, status bar, environment selector, security
 * components, about dialog, the three environments and the backup and restore services. Nothing is
 * resolved here. The mappings only take effect when other code later calls Resolve on the same
 * container, for example the menu bar's Resolve of IAboutDialogViewModel.
 */
using System.Diagnostics.CodeAnalysis;
using Qiagen.ApplicationFramework.Foundation.CustomAttributes;
using RGAMBackupTool.Dialogs;
using RGAMBackupTool.Dialogs.AboutDialog;
using RGAMBackupTool.Dialogs.BackupHistory;
using RGAMBackupTool.Utility;
using RGAMBackupTool.Utility.TaskScheduler;
using RGAMBackupTool.Dialogs.Backup;
using RGAMBackupTool.Dialogs.Restore;
using RGAMBackupTool.Services;
using RGAMBackupTool.Services.Helper;
using RGAMBackupTool.ToolUtility.ObjectModel;
using RGAMBackupTool.ToolUtility.Services.Helper;
using Microsoft.Practices.Composite.Modularity;
using Unity;
using Unity.Lifetime;
using Ralsatra.GalteLin.Services;
using Qiagen.ApplicationFramework.Presentation.Utility;
using Microsoft.Win32.TaskScheduler;
using Qiagen.ApplicationFramework.Presentation.Dialogs;
using Qiagen.ApplicationFramework.TestSupport.Mocks;
using Ralsatra.GalteLin.Security;
using Qiagen.ApplicationFramework.Foundation.AuditTrailLogging;
using Qiagen.ApplicationFramework.Foundation.Data;

namespace RGAMBackupTool
{
    /// <summary>
    /// Responsible for registering all components
    /// </summary>
    [QiagenExcludeFromCodeCoverage("It does not make sense to cover the module initialization via unit tests since it is only registers the components to be used.",
        ApprovedBy = "jdoe", ApprovedOn = "2016-05-19")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
        Justification = "RB: This is fine for a method that simply registers classes with the container.")]
    public class MainModule : IModule
    {
        #region Fields

        /// <summary>
        /// Every registration in this module is written into this container, so it must be the same
        /// instance the rest of the application resolves from, or none of these mappings will be
        /// seen.
        /// </summary>
        readonly IUnityContainer container;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="MainModule"/> class.
        /// </summary>
        /// <param name="container">The unity container holding the registrations.</param>
        public MainModule(IUnityContainer container)
        {
            this.container = container;
        }

        #endregion

        #region IModule members

        /// <summary>
        /// Called upon the Prism module management framework to regsitr the 
        /// internals of this module and satisfies its dependency chain.
        /// </summary>
        public void Initialize()
        {
            // All registration work happens here rather than in the constructor, so the module
            // changes nothing in the container until the module framework calls Initialize.
            RegisterViewsAndServices();            
        }

        #endregion

        #region Private methods

        #region RegisterViewsAndSevices

        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling",
            Justification = "RB: This is fine for a method that simply registers classes with the container.")]
        private void RegisterViewsAndServices()
        {
            #region Main region view

            // RegisterType calls without a lifetime manager use Unity's default transient
            // behaviour: every Resolve of the interface builds a new instance. Each view block
            // registers the view and view model interfaces and then calls InjectAssociatedViewType
            // with the concrete view model and view classes.
            container.RegisterType<IMainRegionView, MainRegionView>();
            container.RegisterType<IMainRegionViewModel, MainRegionViewModel>();
            container.InjectAssociatedViewType<MainRegionViewModel, MainRegionView>();

            #endregion

            #region Menu bar view

            container.RegisterType<IMenuBarView, MenuBarView>();
            // MenuBarViewModel's constructor takes an IUnityContainer, which Unity supplies itself
            // when resolving. Its about command later resolves IAboutDialogViewModel from that
            // same container, so the about dialog registration below has to stay in place for that
            // command to work.
            container.RegisterType<IMenuBarViewModel, MenuBarViewModel>();
            container.InjectAssociatedViewType<MenuBarViewModel, MenuBarView>();

            #endregion

            #region Status bar view

            container.RegisterType<IStatusBarView, StatusBarView>();
            container.RegisterType<IStatusBarViewModel, StatusBarViewModel>();
            container.InjectAssociatedViewType<StatusBarViewModel, StatusBarView>();
            #endregion

            #region Environment selector view

            container.RegisterType<IEnvironmentSelectorViewModel, EnvironmentSelectorViewModel>();
            container.RegisterType<IEnvironmentSelectorView, EnvironmentSelectorView>();
            container.InjectAssociatedViewType<EnvironmentSelectorViewModel, EnvironmentSelectorView>();

            #endregion

            #region Security toolkit

            // ContainerControlledLifetimeManager makes the container hand out one shared
            // IUserRepository instance for every Resolve, unlike the transient registrations
            // around it.
            using (var userRepositoryLifetime = new ContainerControlledLifetimeManager())
            {
                container.RegisterType<IUserRepository, UserRepositoryMock>(userRepositoryLifetime);
            }
            // The session controller is registered the same way, so all consumers share a single
            // DummySessionController.
            using (var sessionControllerLifetime = new ContainerControlledLifetimeManager())
            {
                container.RegisterType<ISessionController, DummySessionController>(sessionControllerLifetime);
            }
            // These five registrations stay transient, so each consumer gets its own instance.
            container.RegisterType<IApplicationModeRepository, ApplicationModeRepositoryMock>();
            container.RegisterType<IAuditTrailLogger, AuditTrailLoggerMock>();
            container.RegisterType<IUnitOfWorkFactory, UnitOfWorkFactoryMock>();
            container.RegisterType<IUnitOfWork, UnitOfWorkMock>();
            container.RegisterType<ITimeoutTimer, TimeoutTimer>();

			#endregion

            #region About dialog

            container.RegisterType<IAboutDialogView, AboutDialogView>();
            container.RegisterType<IAboutDialogViewModel, AboutDialogViewModel>();
            container.InjectAssociatedViewType<AboutDialogViewModel, AboutDialogView>();

            #endregion

            #region Environments

            // The backup, restore and backup-history environments are registered in a separate
            // method, because each of them also needs a preview view model mapping.
            RegisterEnvironments();

            #endregion
            #region Services

            container.RegisterType<IBackupManagementService, BackupManagementService>();
            container.RegisterType<IBackupInputValidator, BackupInputValidator>();
            container.RegisterType<IRestoreInputValidator, RestoreInputValidator>();
            container.RegisterType<IDBServiceToolExecutionService, DBServiceToolExecutionService>();
            container.RegisterType<ITaskServiceWrapper, TaskServiceWrapper>();
            container.RegisterType<ITaskSchedulerWrapper, TaskSchedulerWrapper>();
            // The security configuration gets its own method so that it is registered as a single
            // shared instance, while the services around it stay transient.
            RegisterSecurityConfiguration();
            container.RegisterType<IXmlHelperService, XmlHelperService>();
            container.RegisterType<ILogHelperService, LogHelperService>();
            container.RegisterType<IPathResolver, PathResolver>();
            // Qualifying the class name pins this mapping to the BackupHistoryService in
            // ToolUtility.Services.Helper, whatever else the imported namespaces bring into scope.
            container.RegisterType<IBackupHistoryService, ToolUtility.Services.Helper.BackupHistoryService>();
            container.RegisterType<IBackupConfigurationService, BackupConfigurationService>();
            container.RegisterType<ISqlConnectionService, SqlConnectionService>();
            container.RegisterType<IBackupProcessService, BackupProcessService>();
            container.RegisterType<IRestoreProcessService, RestoreProcessService>();
            container.RegisterType<IEncryptionHelperService, EncryptionHelperService>();
            #endregion

        }

        /// <summary>
        /// Each environment follows the same four steps: map the view model interface, map the view
        /// interface, pair the two with InjectAssociatedViewType, then call
        /// InjectAssociatedPreviewViewModelType. All three environments share
        /// DefaultEnvironmentPreviewViewModel as their preview type.
        /// </summary>
        private void RegisterEnvironments()
        {
            container.RegisterType<IBackupEnvironmentViewModel, BackupEnvironmentViewModel>();
            container.RegisterType<IBackupEnvironmentView, BackupEnvironmentView>();
            container.InjectAssociatedViewType<BackupEnvironmentViewModel, BackupEnvironmentView>();
            container.InjectAssociatedPreviewViewModelType<BackupEnvironmentViewModel, DefaultEnvironmentPreviewViewModel>();

            container.RegisterType<IRestoreEnvironmentViewModel, RestoreEnvironmentViewModel>();
            container.RegisterType<IRestoreEnvironmentView, RestoreEnvironmentView>();
            container.InjectAssociatedViewType<RestoreEnvironmentViewModel, RestoreEnvironmentView>();
            container.InjectAssociatedPreviewViewModelType<RestoreEnvironmentViewModel, DefaultEnvironmentPreviewViewModel>();

            container.RegisterType<IBackupHistoryEnvironmentViewModel, BackupHistoryEnvironmentViewModel>();
            container.RegisterType<IBackupHistoryEnvironmentView, BackupHistoryEnvironmentView>();
            container.InjectAssociatedViewType<BackupHistoryEnvironmentViewModel, BackupHistoryEnvironmentView>();
            container.InjectAssociatedPreviewViewModelType<BackupHistoryEnvironmentViewModel, DefaultEnvironmentPreviewViewModel>();
        }

        /// <summary>
        /// Uses the container-controlled lifetime, so every Resolve of ISecurityConfiguration
        /// returns the same SecurityConfigurationMock instance.
        /// </summary>
        private void RegisterSecurityConfiguration()
        {
            using (var securityConfigurationLifetime = new ContainerControlledLifetimeManager())
            {
                container.RegisterType<ISecurityConfiguration, SecurityConfigurationMock>(securityConfigurationLifetime);
            }
        }

        #endregion

        #endregion
    }
}
