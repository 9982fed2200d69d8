namespace RGAMBackupTool.ObjectModel
{
	using System;
	using RGAMBackupTool.DataTypes;
	using RGAMBackupTool.ToolUtility.DataTypes;
	using Qiagen.ApplicationFramework.Foundation.Model;

	/// <summary>Details of a backup job.</summary>
	public class BackupDetails : ObjectModelBase
	{
		private string backupFile;
		private string backupFilePath;
		private string jobName;
		private string status;
		private string databaseInstance;
		private DateTime startTime;
		private ToolJobStatus jobStatus;
		private StatusIcon jobIcon;

		/// <summary>Gets or sets the job name.</summary>
		public string JobName
		{
			get { return jobName; }
			set
			{
				// Raising only on a real change avoids needless refreshes of bound grid rows when
				// the same value is assigned again.
				if (jobName != value)
				{
					jobName = value;
					OnPropertyChanged("JobName");
				}
			}
		}
		/// <summary>Gets or sets the database instance.</summary>
		public string DatabaseInstance
		{
			get { return databaseInstance; }
			set
			{
				if (databaseInstance != value)
				{
					databaseInstance = value;
					OnPropertyChanged("DatabaseInstance");
				}
			}
		}
		/// <summary>Gets or sets the backup file.</summary>
		public string BackupFile
		{ 
			get { return backupFile; } 
			set
			{
				if (backupFile != value)
				{
					backupFile = value;
					OnPropertyChanged("BackupFile");
				}
			}
		}
		/// <summary>Gets or sets the backup file path.</summary>
		public string BackupFilePath
		{
			get { return backupFilePath; }
			set
			{
				if (backupFilePath != value)
				{
					backupFilePath = value;
					OnPropertyChanged("BackupFilePath");
				}
			}
		}
		/// <summary>Gets or sets the start time.</summary>
		public DateTime StartTime
		{ 
			get { return startTime; } 
			set
			{
				if (startTime != value)
				{
					startTime = value;
					OnPropertyChanged("StartTime");
				}
			}
		}
		/// <summary>Gets or sets the status.</summary>
		public string Status
		{ 
			get { return status; } 
			// Unlike the other setters, this one raises PropertyChanged even when the value is
			// unchanged, so assigning the same status still refreshes bindings.
			set
			{
				status = value;
				OnPropertyChanged("Status");
			}
		}
		/// <summary>Gets or sets the job status.</summary>
		public ToolJobStatus JobStatus
		{
			get { return jobStatus; }
			set
			{
				if (jobStatus != value)
				{
					jobStatus = value;
					OnPropertyChanged("JobStatus");
				}
			}
		}
		/// <summary>Gets or sets the job icon.</summary>
		/// <value>The job icon.</value>
		public StatusIcon JobIcon
		{
			get { return jobIcon; }
			set
			{
				if (jobIcon != value)
				{
					jobIcon = value;
					OnPropertyChanged("JobIcon");
				}
			}
		}
	}
}
