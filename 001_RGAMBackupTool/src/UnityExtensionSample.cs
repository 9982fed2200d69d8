namespace RGAMBackupTool
{
    /// <summary>
    /// The application-wide initialization step that the shell and the license module call.
    /// </summary>
    public static class UnityExtensionSample
    {
        /// <summary>
        /// Nothing in this program is initialized at this point.
        /// </summary>
        public static void RunOnceOnApplicationCreation()
        {
        }
    }
}
