using Qiagen.ApplicationFramework.Foundation.AsyncServices;
using System;
using System.IO;
using System.Linq;

namespace RGAMBackupTool.Services
{
    /// <summary>
    /// Interface for backup service. Executed in dll layer needs to implement this interface.
    /// </summary>
    public interface IBackupProcessService
    {
        /// <summary>
        /// Call back method to start backup service
        /// </summary>
        /// <param name="handle">Service Handle</param>
        /// <param name="payload">The information required to start service</param>
        /// <exception cref="System.ArgumentNullException">
        /// Throws if any of the parameters are null
        /// </exception>
        /// <exception cref="System.ArgumentException">Throws if the Command.CommandMode is unknown</exception>
        /// <exception cref="System.ObjectDisposedException">Throws if the Service handle state has recoreded disposed within application cycle</exception>
        /// <exception cref="System.InvalidOperationException">Thrown when Service has already been registered with given serviceHandle</exception>
        /// <exception cref="System.IO.IOException">Re-throws of exception from transfer service</exception>
        /// <exception cref="RGAMBackupTool.Services.BackupMalfunctionException">Throws when given file path in PAYLOAD is invalid</exception>
        void StartService(ServiceHandle handle, BackupPayload payload);
    }
}
