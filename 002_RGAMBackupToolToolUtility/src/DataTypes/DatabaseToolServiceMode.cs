/*
 * Selects backup or restore; passed as the mode when checking a database connection.
 */
namespace RGAMBackupTool.ToolUtility.DataTypes
{
    public enum DatabaseToolServiceMode
    {
        Backup,
        Restore
    }
}
