/*
 * Pairs a command mode with backup task information in one object, using plain get and set
 * properties with no checks, so any value, null included, is stored as given.
 */
using RGAMBackupTool.DataTypes;
using RGAMBackupTool.ObjectModel;


namespace RGAMBackupTool.Services
{
public  class BackupPayload
    {
        private CommandMode _Command;
        private BackupTaskInformation _TaskInformation;

        public BackupTaskInformation TaskInformation
        {
            get { return _TaskInformation; }
            set { _TaskInformation = value; }
        }

        public CommandMode Command
        {
            get { return _Command; }
            set { _Command = value; }
        }
    }
}
