// Stand-in for the framework's bootstrapper (Qiagen.ApplicationFramework.Presentation.MVVM): builds the
// container with the framework's services, the shell and the modules of the module catalog.
namespace Qiagen.ApplicationFramework.Presentation.MVVM
{
    using System;
    using System.Windows;
    using Microsoft.Practices.Composite.Modularity;
    using Qiagen.ApplicationFramework.Presentation;
    using Unity;

    public abstract class QiagenBootstrapper : IDisposable
    {
        private readonly object application;
        private IModuleCatalog moduleCatalog;

        protected QiagenBootstrapper(Application application)
        {
            this.application = application;
        }

        public IUnityContainer Container { get; private set; }

        public DependencyObject Shell { get; private set; }

        /// <summary>Container, module catalog, shell, then the modules.</summary>
        public void Run()
        {
            this.Container = new UnityContainer();
            this.ConfigureContainer();
            this.moduleCatalog = this.CreateModuleCatalog();
            this.Container.RegisterInstance(this.moduleCatalog);
            this.Shell = this.CreateShell();
            if (this.Shell != null)
            {
                this.InitializeShell();
            }

            this.InitializeModules();
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        protected virtual void ConfigureContainer()
        {
            this.Container.RegisterInstance((Application)this.application);
            FrameworkServices.Register(this.Container);
        }

        protected virtual IModuleCatalog CreateModuleCatalog()
        {
            return new ConfigurationModuleCatalog();
        }

        protected abstract DependencyObject CreateShell();

        protected virtual void InitializeShell()
        {
        }

        /// <summary>Creates each module of the catalog through the container and initializes it.</summary>
        protected virtual void InitializeModules()
        {
            foreach (var moduleType in this.moduleCatalog.ModuleTypes)
            {
                ((IModule)this.Container.Resolve(moduleType)).Initialize();
            }
        }
    }
}

namespace Qiagen.ApplicationFramework.Presentation
{
    using Microsoft.Practices.Composite.Events;
    using Microsoft.Practices.Composite.Regions;
    using Qiagen.ApplicationFramework.Foundation.Logging;
    using Qiagen.ApplicationFramework.Foundation.Services;
    using Qiagen.ApplicationFramework.Foundation.Utility.Wrappers;
    using Qiagen.ApplicationFramework.Presentation.Commands;
    using Qiagen.ApplicationFramework.Presentation.Dialogs;
    using Qiagen.ApplicationFramework.Presentation.Dialogs.Files;
    using Qiagen.ApplicationFramework.Presentation.Dialogs.Progress;
    using Qiagen.ApplicationFramework.Presentation.Environments;
    using Unity;
    using Unity.Lifetime;

    /// <summary>The framework's own services, as the bootstrapper registers them.</summary>
    public static class FrameworkServices
    {
        public static void Register(IUnityContainer container)
        {
            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IRegionManager, RegionManager>(new ContainerControlledLifetimeManager());
            container.RegisterType<IEnvironmentRegistry, EnvironmentRegistry>(new ContainerControlledLifetimeManager());
            container.RegisterType<IDispatcher, DispatcherWrapper>(new ContainerControlledLifetimeManager());
            container.RegisterType<IComponentDispatcher, ComponentDispatcherWrapper>(new ContainerControlledLifetimeManager());
            container.RegisterType<IQiagenLoggerFacade, QiagenLoggerFacade>(new ContainerControlledLifetimeManager());
            container.RegisterType<IApplicationCommands, ApplicationCommands>(new ContainerControlledLifetimeManager());
            container.RegisterType<IXmlSignatureService, XmlSignatureService>();
            container.RegisterType<IBusyDialogViewModel, BusyDialogViewModel>(new ContainerControlledLifetimeManager());
            container.RegisterType<IErrorDialogViewModel, ErrorDialogViewModel>();
            container.RegisterType<IInformationDialogViewModel, InformationDialogViewModel>();
            container.RegisterType<IConfirmationDialogViewModel, ConfirmationDialogViewModel>();
            container.RegisterType<IOpenFileDialogViewModel, OpenFileDialogViewModel>();
            container.RegisterType<ISaveFileDialogViewModel, SaveFileDialogViewModel>();
        }
    }
}
