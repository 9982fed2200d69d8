using Qiagen.ApplicationFramework.Foundation.AsyncServices;
using System;

namespace RGAMBackupTool
{
    /// <summary>
    /// Environment group keys
    /// </summary>
    public static class EnvironmentGroups
    {
        /// <summary>
        /// Standard environments
        /// </summary>
        public const string Standard = "StandardEnvironments";

        /// <summary>
        /// Group key for rotor environments; kept as a constant so every registration and lookup
        /// uses the same string.
        /// </summary>
        public const string Rotors = "GroupRotors";
    }
}
