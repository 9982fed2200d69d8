using Qiagen.ApplicationFramework.Foundation.AsyncServices;
using RGAMBackupTool.ObjectModel;
using System;
using System.Linq;

namespace RGAMBackupTool.Services
{
    /// <summary>
    /// Interface for restore service. Executed in restore layer needs to implement this interface.
    /// </summary>
    public interface IRestoreProcessService
    {
        /// <summary>
        /// Call back method to start restore service
        /// </summary>
        /// <param name="handle">Service Handle</param>
        /// <param name="taskInformation">The information required to start service</param>
        /// <exception cref="System.ArgumentNullException">Throws if any of the parameters are null</exception>
        /// <exception cref="System.ArgumentNullException">Throws if any of the parameters are not valid</exception>
        /// <exception cref="System.ObjectDisposedException">Throws if the Service handle state has recoreded disposed within application cycle</exception>
        /// <exception cref="System.InvalidOperationException">Thrown when Service has already been registered with given serviceHandle</exception>
        /// <exception cref="System.IO.IOException">Re-throws of exception from restore service</exception>
        /// <exception cref="RGAMBackupTool.Services.RestoreMalfunctionException">Throws when given file path in RestoreTaskInformation is incompleted</exception>
        void StartService(ServiceHandle handle, RestoreTaskInformation taskInformation);
    }
}
