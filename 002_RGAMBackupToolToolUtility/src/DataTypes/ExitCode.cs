/*
 * Numeric exit values, set explicitly: Success zero, Error one, None two.
 */
namespace RGAMBackupTool.ToolUtility.DataTypes
{
    public enum ExitCode
    {
        Success = 0,
        Error = 1,
        None = 2
    }
}
