using System.Diagnostics.CodeAnalysis;
using Qiagen.ApplicationFramework.Presentation.Regions;

namespace RGAMBackupTool
{
    /// <summary>
    /// This class is used to hold Region names
    /// </summary>
    [SuppressMessage(
        "Microsoft.Design", 
        "CA1053", 
        Justification = "OL: Complete privacy of constructor is not feasable. By convention, client should extend this class.")]
    public class RegionNames : StandardRegionNames
    {
        /// <summary>
        /// Controls the details of Environment selector.
        /// </summary>
        public const string EnvironmentSelectorRegion = "EnvironmentSelectorRegion";

        /// <summary>
        /// Controls the details of Main Screen.
        /// </summary>
        public const string MainRegion = "MainRegion";

        /// <summary>
        /// Controls the details of Main Menu.
        /// </summary>
        public const string MainMenuRegion = "MainMenuRegion";

        /// <summary>
        /// Controls the details of Status bar.
        /// </summary>
        public const string StatusBarRegion = "StatusBarRegion";
    }
}
