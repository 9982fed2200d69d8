using System;
using System.Runtime.InteropServices;

namespace RGAMBackupTool.ToolUtility.Services.Helper
{
    /// <summary>
    /// P/Invoke declarations for connecting to and disconnecting from network resources in mpr.dll.
    /// </summary>
    internal static class NativeMethods
    {
        /// <summary>
        /// Unicode marshalling matches the LPWStr string fields of NetResource, so the
        /// wide-character entry point is used.
        /// </summary>
        [DllImport("mpr.dll", EntryPoint = "WNetAddConnection2", CharSet = CharSet.Unicode)]
        internal static extern int WNetAddConnection2(NetResource netResource, string password, string username, int flags);

        /// <summary>
        /// Returns an int status code; the only call site in NetworkConnectionHelper ignores it.
        /// </summary>
        [DllImport("mpr.dll", EntryPoint = "WNetCancelConnection2", CharSet = CharSet.Unicode)]
        internal static extern int WNetCancelConnection2(string name, int flags, bool force);

        /// <summary>
        /// Needed to allow connection to remote UNC shares
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public class NetResource
        {
            /// <summary>
            /// Scope of the net resource
            /// </summary>
            public ResourceScope Scope;

            /// <summary>
            /// Type of the net resource
            /// </summary>
            public ResourceType Type;

            /// <summary>
            /// Display type of the net resource
            /// </summary>
            public ResourceDisplaytype Displaytype;

            /// <summary>
            /// General usage flags for the object
            /// </summary>
            public int Usage;

            /// <summary>
            /// Local drive name to connect to.  Only set this if you need to map a local drive, but normally it's not needed
            /// Note: This is not the drive name of the server, but of the local machine.
            /// E.g. G: - will try to map the share to the G: drive
            /// NOTE: Not to be confused with the RemoteName property!
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string LocalName;

            /// <summary>
            /// Gets or sets the UNC name of the remote share e.g.
            /// \SERVER\SHARE
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string RemoteName;

            /// <summary>
            /// Gets or sets a description of the resource
            /// NOT USED
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Comment;

            /// <summary>
            /// Gets or sets the name of the remote resource (share) provider
            /// NUll - NOT USED
            /// </summary>
            [MarshalAs(UnmanagedType.LPWStr)]
            public string Provider;
        }

        #region Nested type: ResourceDisplaytype

        /// <summary>
        /// Display type values for NetResource; the numbers are sent to native code as they are, so
        /// they must not be renumbered.
        /// </summary>
        public enum ResourceDisplaytype
        {
            Generic = 0x0,
            Domain = 0x1,
            Server = 0x2,
            Share = 0x3,
            File = 0x4,
            Group = 0x5,
            Network = 0x6,
            Root = 0x7,
            Shareadmin = 0x8,
            Directory = 0x9,
            Tree = 0xa,
            Ndscontainer = 0xb,
        }

        #endregion

        #region Nested type: ResourceScope

        /// <summary>
        /// Scope values start at 1, so a NetResource left at its default scope of 0 matches none of
        /// these names.
        /// </summary>
        public enum ResourceScope
        {
            Connected = 0x00000001,
            GlobalNetwork = 0x00000002,
            Remembered = 0x00000003,
            Recent = 0x00000004,
            Context = 0x00000005,
        }

        #endregion

        #region Nested type: ResourceType

        /// <summary>
        /// Reserved is 8, not the next value in sequence, so it must not be renumbered with the
        /// others.
        /// </summary>
        public enum ResourceType
        {
            Any = 0x0,
            Disk = 0x1,
            Print = 0x2,
            Reserved = 0x00000008,
        }

        #endregion
    }
}
