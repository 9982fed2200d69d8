/*
 * Tests the message helper's notification file and pipe names, PipeStreamString's framing over
 * in-memory streams, and the log helper's routing into log4net. Messages are written and then read
 * back through the same helper, and PipeStreamString is driven with a MemoryStream and a throttled
 * subclass so that partial reads and write timeouts can be produced without a real pipe.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;
using log4net;
using log4net.Appender;
using log4net.Config;
using RGAMBackupTool.ToolUtility.DataTypes;
using RGAMBackupTool.ToolUtility.Messages;
using RGAMBackupTool.ToolUtility.ObjectModel;
using RGAMBackupTool.ToolUtility.Services.Helper;
using Unity;
using Xunit;

namespace RGAMBackupTool.Tests.ToolUtility
{
    /// <summary>
    /// Tray notification file, pipe messages and logging.
    /// </summary>
    public class MessagingTests
    {
        /// <summary>
        /// A new container per test instance.
        /// </summary>
        private readonly IUnityContainer container = ProgramContainer.Create();

        [Fact]
        public void StatusMessageIsReadBackOnceAndADamagedFileGivesAGeneralError()
        {
            var paths = this.container.Resolve<IPathResolver>();
            var service = this.container.Resolve<IMessageHelperService>();
            // The path of the notification file as the path resolver gives it, used to check on
            // the file directly.
            var file = Path.Combine(paths.NotificationFolderPath, paths.NotificationFileName);
            // The installer creates the data folders; granting folder access needs Windows.
            Directory.CreateDirectory(paths.NotificationFolderPath);
            try
            {
                // The constructor with a failure reason fills every field that is read back below.
                service.WriteStatusMessageToXml(new SystemTrayNotificationMessage("localhost", ToolJobStatus.RunFailed, "disk full", DatabaseToolServiceMode.Restore));

                var message = service.ReadLatestStatusMessageFromXml();
                Assert.Equal("localhost", message.InstanceName);
                Assert.Equal(ToolJobStatus.RunFailed, message.ToolJobStatus);
                Assert.Equal("disk full", message.FailedReason);
                Assert.Equal(DatabaseToolServiceMode.Restore, message.Mode);
                // Reading the message deletes the file, so the message is handed out once and a
                // second read finds nothing and returns null.
                Assert.False(File.Exists(file));
                Assert.Null(service.ReadLatestStatusMessageFromXml());

                // An unclosed root element cannot be parsed. The read then returns a GeneralError
                // message whose reason contains the file path instead of throwing.
                File.WriteAllText(file, "<SystemTrayNotificationMessage>");
                var damaged = service.ReadLatestStatusMessageFromXml();
                Assert.Equal(ToolJobStatus.GeneralError, damaged.ToolJobStatus);
                Assert.Contains(file, damaged.FailedReason);
            }
            finally
            {
                // File.Delete does not throw for a missing file, which is the usual case here
                // since the damaged read is expected to leave nothing to delete.
                File.Delete(file);
            }
        }

        [Fact]
        public void EveryCallGivesAnotherNotificationPipeName()
        {
            var service = this.container.Resolve<IMessageHelperService>();

            var first = service.GetNameOfNotificationPipeForCurrentUser();

            Assert.StartsWith("RGAMBackupToolNotificationPipe_", first);
            // Two calls in a row must differ, so the name cannot be cached or depend only on the
            // current user.
            Assert.NotEqual(first, service.GetNameOfNotificationPipeForCurrentUser());
        }

        [Fact]
        public void PipeStringReadsBackWhatWasWrittenAndRefusesAZeroLength()
        {
            var logHelper = this.container.Resolve<ILogHelperService>();
            using (var stream = new MemoryStream())
            {
                // A MemoryStream serves as the pipe. WriteObject's return value must equal the
                // whole stream length, so it counts every byte written, not only the message text.
                var pipe = new PipeStreamString(stream, logHelper);
                var written = pipe.WriteObject(new SystemTrayNotificationMessage("localhost", ToolJobStatus.RunSuccessful, DatabaseToolServiceMode.Backup));
                Assert.Equal(stream.Length, written);

                // Writing leaves the position at the end, so the stream is rewound before the
                // read.
                stream.Position = 0;
                var read = pipe.ReadObject<SystemTrayNotificationMessage>();
                Assert.Equal("localhost", read.InstanceName);
                Assert.Equal(ToolJobStatus.RunSuccessful, read.ToolJobStatus);
            }

            using (var empty = new MemoryStream(new byte[] { 0, 0 }))
            {
                // A stream of two zero bytes must make ReadObject throw IOException, not return an
                // empty object.
                Assert.Throws<IOException>(() => new PipeStreamString(empty, logHelper).ReadObject<SystemTrayNotificationMessage>());
            }
        }

        /// <summary>A pipe that hands a reader at most 100 bytes at a time and whose reader takes nothing for five seconds.</summary>
        private sealed class SlowPipe : MemoryStream
        {
            /// <summary>
            /// The stream is built over the given bytes, so reads return them from the start.
            /// </summary>
            public SlowPipe(byte[] data) : base(data)
            {
            }

            public override int Read(byte[] buffer, int offset, int count)
            {
                // Each read returns at most 100 bytes, so a longer message needs several reads and
                // ReadObject must keep reading until it has all of it.
                return base.Read(buffer, offset, Math.Min(count, 100));
            }

            public override IAsyncResult BeginWrite(byte[] buffer, int offset, int count, AsyncCallback callback, object state)
            {
                // Nothing is written. Task implements IAsyncResult, so a five-second delay stands
                // in for a write that does not finish.
                return Task.Delay(5000);
            }

            /// <summary>
            /// EndWrite blocks until the delay ends, which is the wait that WriteObject's timeout
            /// must avoid.
            /// </summary>
            public override void EndWrite(IAsyncResult asyncResult)
            {
                ((Task)asyncResult).Wait();
            }
        }

        [Fact]
        public void PipeStringReadsAMessageArrivingInPiecesAndGivesUpAWriteAtItsTimeout()
        {
            var logHelper = this.container.Resolve<ILogHelperService>();
            var message = new SystemTrayNotificationMessage("localhost", ToolJobStatus.RunFailed, "disk full", DatabaseToolServiceMode.Backup);
            byte[] written;
            using (var stream = new MemoryStream())
            {
                // The message is framed through an ordinary MemoryStream first so the exact bytes
                // WriteObject produces can be fed to SlowPipe.
                new PipeStreamString(stream, logHelper).WriteObject(message);
                written = stream.ToArray();
            }

            var pipe = new PipeStreamString(new SlowPipe(written), logHelper);
            // The whole failure reason must arrive even though SlowPipe hands it over in pieces of
            // at most 100 bytes.
            Assert.Equal("disk full", pipe.ReadObject<SystemTrayNotificationMessage>().FailedReason);

            var watch = Stopwatch.StartNew();
            // With a timeout argument of 1, WriteObject returns -1 when the write has not
            // finished.
            Assert.Equal(-1, pipe.WriteObject(message, 1));
            // Under four seconds proves WriteObject gave up rather than waiting out SlowPipe's
            // five-second EndWrite. The elapsed time is the failure message.
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(4), watch.Elapsed.ToString());
        }

        [Fact]
        public void LogEntriesReachTheLog4NetAppender()
        {
            var appender = new MemoryAppender();
            // The memory appender is attached to the log4net repository of the assembly holding
            // LogHelperService, the one its loggers write to.
            BasicConfigurator.Configure(LogManager.GetRepository(typeof(LogHelperService).Assembly), appender);
            var service = this.container.Resolve<ILogHelperService>();

            service.LogInfo("Tests", "backup started");
            service.LogError("Tests", "backup failed", new InvalidOperationException("disk full"));
            // With LogDetailsCheck false, as it starts, LogDetails writes nothing; after it is set
            // true the same call is logged.
            service.LogDetails("Tests", LogType.Info, "hidden detail", null);
            service.LogDetailsCheck = true;
            service.LogDetails("Tests", LogType.Info, "shown detail", null);

            var events = appender.GetEvents();
            // Exactly three events arrive, in call order, so the hidden detail was dropped and not
            // only reordered.
            Assert.Equal(new[] { "backup started", "backup failed", "shown detail" }, Array.ConvertAll(events, e => e.RenderedMessage));
            // LogError passes the exception on to log4net with the event, not only its text.
            Assert.Equal("disk full", events[1].ExceptionObject.Message);
        }
    }
}
