/*
 * Handles tray notification status messages: one is written to XML and the latest read back. The
 * notification pipe name is resolved per current user.
 */
using RGAMBackupTool.ToolUtility.Messages;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// interface for message helper service.
    /// </summary>
    public interface IMessageHelperService
    {
        #region Methods

        string GetNameOfNotificationPipeForCurrentUser();

        void WriteStatusMessageToXml(SystemTrayNotificationMessage message);

        SystemTrayNotificationMessage ReadLatestStatusMessageFromXml();

        #endregion Methods
    }
}
