/*
 * Job states run from None through Initialized to a successful or failed run, plus a general
 * error. None comes first, so it is the default zero value.
 */
using Qiagen.ApplicationFramework.Internationalization;

namespace RGAMBackupTool.ToolUtility.DataTypes
{
    using RGAMBackupTool.ToolUtility.Resources;

    public enum ToolJobStatus
    {
        /// <summary>
        /// Each attribute pairs a member with a key in the Messages resources for its display name.
        /// </summary>
        [EnumDisplayName("Enum_ToolJobStatus_None", typeof(Messages))]
        None,

        [EnumDisplayName("Enum_ToolJobStatus_Initialized", typeof(Messages))]
        Initialized,

        [EnumDisplayName("Enum_ToolJobStatus_RunSuccessful", typeof(Messages))]
        RunSuccessful,

        [EnumDisplayName("Enum_ToolJobStatus_RunFailed", typeof(Messages))]
        RunFailed,

        [EnumDisplayName("Enum_ToolJobStatus_GeneralError", typeof(Messages))]
        GeneralError
    }
}
