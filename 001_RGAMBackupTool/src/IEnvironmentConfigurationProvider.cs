namespace RGAMBackupTool
{
    /// <summary>
    /// Interface that must be implemented by each IEnvironmentConfigurationProvider of RGAMBackupTool. Used during application initialization.
    /// </summary>
    public interface IEnvironmentConfigurationProvider
    {
        /// <summary>
        /// This method is used for environment configuration.
        /// </summary>
        void Configure();
    }
}
