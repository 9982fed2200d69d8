using System.Diagnostics.CodeAnalysis;
using Qiagen.ApplicationFramework.Foundation.Events;

namespace RGAMBackupTool.Events
{
	/// <summary>
	/// Raised to start a backup.
	/// </summary>
	public class StartBackupEvent : EventAggregatorEventBase<EmptyEventArgument>
	{
	}
}
