using System;
using System.ComponentModel;
using System.Net;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// This class can be used to connect to remote UNC shares using the currently logged in user
    /// </summary>
    public class NetworkConnectionHelper : IDisposable
    {
        #region fields

        /// <summary>
        /// Name passed to WNetCancelConnection2 on dispose; set once the connection is made.
        /// </summary>
        private readonly string _remoteUncName;
        /// <summary>
        /// Set once this instance made the connection, so Dispose cancels only its own connection.
        /// </summary>
        private readonly bool _disconnectDriveOnDispose;

        #endregion fields

        #region constructor(s)

        /// <summary>
        /// Connects the UNC share with the given credentials; throws a Win32Exception with the
        /// error code when the connection fails.
        /// </summary>
        /// <param name="remoteUncName">UNC path of the share</param>
        /// <param name="credentials">user, password and domain for the share</param>
        public NetworkConnectionHelper(string remoteUncName, NetworkCredential credentials)
        {
            var netResource = new NativeMethods.NetResource
            {
                Scope = NativeMethods.ResourceScope.GlobalNetwork,
                Type = NativeMethods.ResourceType.Disk,
                Displaytype = NativeMethods.ResourceDisplaytype.Share,
                RemoteName = remoteUncName
            };
            var userName = string.IsNullOrEmpty(credentials.Domain) ? credentials.UserName : credentials.Domain + @"\" + credentials.UserName;

            int result = NativeMethods.WNetAddConnection2(netResource, credentials.Password, userName, 0);
            if (result != 0)
            {
                throw new Win32Exception(result);
            }

            _remoteUncName = remoteUncName;
            _disconnectDriveOnDispose = true;
        }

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
