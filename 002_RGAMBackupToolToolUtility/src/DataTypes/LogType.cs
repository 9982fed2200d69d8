/*
 * Severity passed to LogDetails; Info is the default zero value.
 */
namespace RGAMBackupTool.ToolUtility.DataTypes
{
    public enum LogType
    {
        Info = 0,
        Error = 1
    }
}
