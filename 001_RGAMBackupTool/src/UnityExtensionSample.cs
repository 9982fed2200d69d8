namespace RGAMBackupTool
{
    /// <summary>
    /// The step that runs once when the application is created, whichever of the shell and the
    /// license module asks for it first.
    /// </summary>
    public static class UnityExtensionSample
    {
        private static bool hasRun;

        /// <summary>
        /// Marks the application as created; later calls do nothing.
        /// </summary>
        public static void RunOnceOnApplicationCreation()
        {
            if (hasRun)
            {
                return;
            }

            hasRun = true;
        }
    }
}
