using System;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// This class can be used to connect to remote UNC shares using the currently logged in user
    /// </summary>
    public class NetworkConnectionHelper : IDisposable
    {
        #region fields

        /// <summary>
        /// Name passed to WNetCancelConnection2 on dispose; no code sets it, so it keeps its
        /// default null.
        /// </summary>
        private readonly string _remoteUncName;
        /// <summary>
        /// No code sets this flag, so it stays false and Dispose never cancels a connection.
        /// </summary>
        private readonly bool _disconnectDriveOnDispose;

        #endregion fields

        #region constructor(s)

        /// <summary>
        /// The finalizer runs only if Dispose was not called, since Dispose suppresses
        /// finalization.
        /// </summary>
        ~NetworkConnectionHelper()
        {
            Dispose(false);
        }

        #endregion constructor(s)

        #region IDisposable Members

        /// <summary>
        /// Cleans up the connection by calling Dispose(true) and disabling finalization for the current object instance.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after the cancel stops the finalizer from cancelling the
            // same connection a second time.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Cancels the connection if it was created by this instance
        /// </summary>
        /// <param name="disposing">True when called from Dispose(), false when called from the finalizer.</param>
        protected virtual void Dispose(bool disposing)
        {
            //only dispose of the connection if we created it
            if (_disconnectDriveOnDispose)
            {
                // Force is true, so the connection is cancelled even if files are open on it; the
                // status code that comes back is not checked.
                NativeMethods.WNetCancelConnection2(_remoteUncName, 0, true);
            }
        }
        #endregion

        #region public method

        /// <summary>
        /// determine if the current path is a network-path or not
        /// </summary>
        /// <param name="path">path to be checked</param>
        /// <returns>true if path is network-path otherwise returns false</returns>
        public static bool IsNetworkPath(string path)
        {
            // Only paths that begin with two backslashes count as network paths, so mapped drive
            // letters return false. A null path throws NullReferenceException.
            return path.StartsWith(@"\\", StringComparison.OrdinalIgnoreCase);
        }

        #endregion public method
    }
}
