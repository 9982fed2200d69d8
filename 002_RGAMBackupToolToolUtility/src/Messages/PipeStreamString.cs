using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Xml.Serialization;

using RGAMBackupTool.ToolUtility.Resources;
using RGAMBackupTool.ToolUtility.Services.Helper;


namespace RGAMBackupTool.ToolUtility.Messages
{
    /// <summary>
    /// Provides a wrapper for reading and writing xml strings from/to a stream.
    /// </summary>
    public class PipeStreamString
    {
        private readonly Stream _inputOutputStream;
        private readonly UnicodeEncoding _strEncoder;
        private readonly ILogHelperService _logHelperService;
        private readonly string _typeName;

        public PipeStreamString(Stream inputOutputStream, ILogHelperService logHelperService)
        {
            _typeName = typeof(PipeStreamString).FullName;

            _inputOutputStream = inputOutputStream;
            _logHelperService = logHelperService;
            _strEncoder = new UnicodeEncoding();
        }

        /// <summary>
        /// Method to read an object from a stream
        /// </summary>
        /// <typeparam name="T">The type of object being read</typeparam>
        /// <returns>The object requested from the stream</returns>
        public T ReadObject<T>()
        {
            var xmlString = ReadString();
            return (DeserializeFromXml<T>(xmlString));
        }

        /// <summary>
        /// Reads an incoming (simple) xml string
        /// </summary>
        private string ReadString()
        {
            // The length prefix is two bytes with the high byte first, matching WriteString. For
            // example, 300 arrives as 1 then 44 (1 * 256 + 44).
            var lenByteArray = this.ReadBytesAsynchronous(1);
            int len = lenByteArray[0] * 256;

            lenByteArray = this.ReadBytesAsynchronous(1);
            len += lenByteArray[0];

            // A zero length is treated as a failed receive, so no payload is read.
            if (len <= 0)
            {
                throw new IOException(Resources.ErrorMessages.Notify_FailedToReceiveData);
            }

            var inBuffer = this.ReadBytesAsynchronous(len);
            // The length counts bytes, not characters. The UTF-16 text takes two bytes per
            // character.
            var inputString = _strEncoder.GetString(inBuffer);

            return inputString;
        }

        /// <summary>
        /// Reads an incoming byte array.
        /// </summary>
        private byte[] ReadBytesAsynchronous(int numBytes)
        {
            var buffer = new byte[numBytes];
            var bytesRead = 0;

            using (var readCompletedEvent = new AutoResetEvent(false))
            {
                // A read may return fewer bytes than asked for, so it is repeated for the rest.
                while (bytesRead < numBytes)
                {
                    var result = _inputOutputStream.BeginRead(buffer, bytesRead, numBytes - bytesRead, FireEventCompleted, readCompletedEvent);
                    // Reads wait with no timeout, unlike writes.
                    readCompletedEvent.WaitOne();

                    if (!result.IsCompleted)
                    {
                        throw new IOException(Resources.ErrorMessages.Notify_FailedToReceiveData);
                    }

                    var count = _inputOutputStream.EndRead(result);
                    // A read that returns zero bytes means the stream has ended before the
                    // announced length arrived.
                    if (count == 0)
                    {
                        throw new IOException(Resources.ErrorMessages.Notify_FailedToReceiveData);
                    }

                    bytesRead += count;
                }
            }

            return buffer;
        }

        /// <summary>
        /// Method to write an object to a stream
        /// </summary>
        /// <typeparam name="T">The type of object being written</typeparam>
        /// <param name="data">The object to write</param>
        /// <param name="timeOutInSeconds">Timeout in seconds to wait for the stream being written.
        /// By default (-1) the write waits without timeout.</param>
        /// <returns>The number of bytes written to the stream or -1 on timeout or IO error</returns>
        public int WriteObject<T>(T data, int timeOutInSeconds = -1)
        {
            string xmlData = SerializeToXml<T>(data);
            return WriteString(xmlData, timeOutInSeconds);              
        }

        /// <summary>
        /// Writes an outgoing (simple) xml string
        /// </summary>
        private int WriteString(string outString, int timeOutInSeconds = -1)
        {
            byte[] outBuffer = _strEncoder.GetBytes(outString);
            var outBufferSize = outBuffer.Length;

            // Two prefix bytes can hold at most 65535. This check sits outside the try block, so
            // an overlong message throws instead of returning -1.
            if (outBufferSize > ushort.MaxValue)
            {
                throw new Exception(Resources.ErrorMessages.SendMessageTooLong_ErrorMessage);
            }

            try
            {
                // The high byte goes first so that ReadString can rebuild the length as hi * 256 +
                // lo.
                this.WriteByteAsynchronous((byte)(outBufferSize / 256), timeOutInSeconds);
                this.WriteByteAsynchronous((byte)(outBufferSize & 0xFF), timeOutInSeconds);
                this.WriteBytesAsynchronous(outBuffer, outBufferSize, timeOutInSeconds);

                // Flush runs only after the prefix and the body have both been written.
                _inputOutputStream.Flush();
            }
            catch (TimeoutException ex)
            {
                // Only timeouts and IO errors turn into -1. Serialization errors and the length
                // check still propagate to the caller.
                _logHelperService.LogInfo(_typeName, ex.Message);
                return -1;
            }
            catch (IOException ex)
            {
                _logHelperService.LogInfo(_typeName, ex.Message);
                return -1;
            }

            // Adds two for the length prefix. For example, a 100-byte body reports 102.
            return outBuffer.Length + 2;
        }

        /// <summary>
        /// Writes a single byte into the stream
        /// </summary>
        private void WriteByteAsynchronous(byte byteToSend, int timeOutInSeconds)
        {
            byte[] sendBytes = new byte[1];
            sendBytes[0] = byteToSend;

            this.WriteBytesAsynchronous(sendBytes, 1, timeOutInSeconds);
        }

        /// <summary>
        /// Writes a number of bytes to the stream
        /// </summary>
        private void WriteBytesAsynchronous(byte[] buffer, int numBytes, int timeOutInSeconds)
        {
            using (var writeCompletedEvent = new AutoResetEvent(false))
            {
                var result = _inputOutputStream.BeginWrite(buffer, 0, numBytes, FireEventCompleted, writeCompletedEvent);
                // WaitOne returns false when the time runs out, so "timeout" is true on
                // completion. A value of zero or below waits without limit.
                bool timeout = timeOutInSeconds > 0 ? writeCompletedEvent.WaitOne(timeOutInSeconds * 1000) : writeCompletedEvent.WaitOne();

                // EndWrite waits for the write to finish, so a write that timed out is not ended.
                if (!timeout)
                {
                    throw new TimeoutException(Resources.ErrorMessages.Notify_TimeoutForWriteOperation);
                }

                _inputOutputStream.EndWrite(result);

                // This check comes after EndWrite, so errors that EndWrite raises surface first.
                if (!result.IsCompleted)
                {
                    throw new IOException(Resources.ErrorMessages.Notify_FailedToWriteData);
                }
            }
        }

        /// <summary>
        /// Converts an object to an XML string
        /// </summary>
        private static string SerializeToXml<T>(T data)
        {
            var ser = new XmlSerializer(typeof(T));

            using (var writer = new StringWriter())
            {
                ser.Serialize(writer, data);
                // Removes every Environment.NewLine, including any inside serialized text values.
                var str = writer.ToString().Replace(Environment.NewLine, string.Empty);

                return (str);
            }
        }

        /// <summary>
        /// Converts an XML string to an object
        /// </summary>
        private static T DeserializeFromXml<T>(string xmlData)
        {
            var ser = new XmlSerializer(typeof(T));

            using (var reader = new StringReader(xmlData))
            {
                var data = (T)ser.Deserialize(reader);
                return (data);
            }
        }

        /// <summary>
        /// Eventhandler for stream read and write operations. Signals AutoResetEvent.
        /// </summary>
        private static void FireEventCompleted(IAsyncResult result)
        {
            // AsyncState is the AutoResetEvent passed to BeginRead or BeginWrite.
            var copleteEvent = (AutoResetEvent)result.AsyncState;

            // The callback can run after the waiting method has left its using block and disposed
            // the event.
            try
            {
                copleteEvent.Set();
            }
            catch (ObjectDisposedException)
            {
                //the AutoResetEvent is already disposed. Cannot do anything here...
            }
        }
    }
}
