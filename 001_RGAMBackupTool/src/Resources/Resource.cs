namespace RGAMBackupTool
{
    /// <summary>
    /// Fixed strings that the program hands to the database service tool.
    /// </summary>
    internal static class Resource
    {
        /// <summary>
        /// The argument in front of the configuration file path that tells the database service tool
        /// it runs without a window; it ends with the space that separates it from the path.
        /// </summary>
        internal const string StringConstantMsg = "/noui ";
    }
}
