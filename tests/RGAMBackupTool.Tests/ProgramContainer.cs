using System.IO;
using Microsoft.Practices.Composite.Events;
using Qiagen.ApplicationFramework.Foundation.Logging;
using Qiagen.ApplicationFramework.Foundation.Services;
using RGAMBackupTool.ToolUtility.ObjectModel;
using RGAMBackupTool.ToolUtility.Services.Helper;
using Unity;
using Unity.Lifetime;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RGAMBackupTool.Tests
{
    /// <summary>
    /// The container the way the program fills it: the framework's services, then the library's.
    /// </summary>
    public static class ProgramContainer
    {
        public static IUnityContainer Create()
        {
            var container = new UnityContainer();
            container.RegisterType<IEventAggregator, EventAggregator>(new ContainerControlledLifetimeManager());
            container.RegisterType<IQiagenLoggerFacade, QiagenLoggerFacade>(new ContainerControlledLifetimeManager());
            container.RegisterType<IXmlSignatureService, XmlSignatureService>();
            container.RegisterType<IXmlHelperService, XmlHelperService>();
            container.RegisterType<ILogHelperService, LogHelperService>();
            container.RegisterType<IPathResolver, PathResolver>();
            container.RegisterType<IBackupHistoryService, BackupHistoryService>();
            container.RegisterType<IBackupConfigurationService, BackupConfigurationService>();
            container.RegisterType<ISqlConnectionService, SqlConnectionService>();
            container.RegisterType<IEncryptionHelperService, EncryptionHelperService>();
            container.RegisterType<IMessageHelperService, MessageHelperService>();
            return container;
        }

        /// <summary>Removes a file the test wrote into the program's data folders.</summary>
        public static void Delete(string folder, string fileName)
        {
            File.Delete(Path.Combine(folder, fileName));
        }
    }
}
