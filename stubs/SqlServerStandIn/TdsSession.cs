// Stand-in for SQL Server: one client connection, spoken in TDS 7.4 (pre-login without encryption,
// LOGIN7, SQL batches).
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Sockets;
    using System.Text;

    public class TdsSession
    {
        private const byte PacketSqlBatch = 0x01;
        private const byte PacketResponse = 0x04;
        private const byte PacketAttention = 0x06;
        private const byte PacketLogin7 = 0x10;
        private const byte PacketPreLogin = 0x12;

        private const string ServerName = "RGAMSQL";

        private readonly TcpClient client;
        private readonly string dataFile;
        private readonly NetworkStream stream;
        private DataFile data;
        private string database;
        private int packetSize = 4096;

        public TdsSession(TcpClient client, string dataFile)
        {
            this.client = client;
            this.dataFile = dataFile;
            this.stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                byte type;
                byte[] message;
                while (this.ReadMessage(out type, out message))
                {
                    switch (type)
                    {
                        case PacketPreLogin:
                            this.AnswerPreLogin();
                            break;
                        case PacketLogin7:
                            if (!this.Login(message))
                            {
                                return;
                            }

                            break;
                        case PacketSqlBatch:
                            this.RunBatch(message);
                            break;
                        case PacketAttention:
                            this.Send(new TokenWriter().Done(0x0020, 0).ToArray());
                            break;
                        // Any other packet type, RPC requests among them, ends the connection
                        // here. SQL Server would answer it.
                        default:
                            return;
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                this.client.Close();
            }
        }

        /// <summary>Reads the packets of one message up to the one marked end of message.</summary>
        private bool ReadMessage(out byte type, out byte[] message)
        {
            type = 0;
            message = null;
            var body = new MemoryStream();
            var header = new byte[8];
            do
            {
                if (!this.ReadExactly(header, 8))
                {
                    return false;
                }

                type = header[0];
                int length = (header[2] << 8) | header[3];
                var payload = new byte[length - 8];
                if (!this.ReadExactly(payload, payload.Length))
                {
                    return false;
                }

                body.Write(payload, 0, payload.Length);
            }
            while ((header[1] & 0x01) == 0);

            message = body.ToArray();
            return true;
        }

        private bool ReadExactly(byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = this.stream.Read(buffer, read, count - read);
                if (n == 0)
                {
                    return false;
                }

                read += n;
            }

            return true;
        }

        /// <summary>Sends a response message, split into packets of the negotiated size.</summary>
        private void Send(byte[] data)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int chunk = Math.Min(this.packetSize - 8, data.Length - offset);
                bool last = offset + chunk == data.Length;
                int length = chunk + 8;
                var packet = new byte[length];
                packet[0] = PacketResponse;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)(length >> 8);
                packet[3] = (byte)length;
                packet[6] = packetId++;
                Buffer.BlockCopy(data, offset, packet, 8, chunk);
                this.stream.Write(packet, 0, length);
                offset += chunk;
            }
            while (offset < data.Length);
        }

        /// <summary>Version 14.0, no encryption, the default instance, no MARS.</summary>
        private void AnswerPreLogin()
        {
            // Encryption option 0x02 tells the client that encryption is not supported, so the
            // login travels in clear. SQL Server encrypts at least the login.
            var options = new List<KeyValuePair<byte, byte[]>>
            {
                new KeyValuePair<byte, byte[]>(0x00, new byte[] { 14, 0, 0, 0, 0, 0 }),
                new KeyValuePair<byte, byte[]>(0x01, new byte[] { 0x02 }),
                new KeyValuePair<byte, byte[]>(0x02, new byte[] { 0x00 }),
                new KeyValuePair<byte, byte[]>(0x03, new byte[0]),
                new KeyValuePair<byte, byte[]>(0x04, new byte[] { 0x00 })
            };
            var result = new MemoryStream();
            int offset = options.Count * 5 + 1;
            foreach (var option in options)
            {
                result.WriteByte(option.Key);
                result.WriteByte((byte)(offset >> 8));
                result.WriteByte((byte)offset);
                result.WriteByte((byte)(option.Value.Length >> 8));
                result.WriteByte((byte)option.Value.Length);
                offset += option.Value.Length;
            }

            result.WriteByte(0xFF);
            foreach (var option in options)
            {
                result.Write(option.Value, 0, option.Value.Length);
            }

            this.Send(result.ToArray());
        }

        /// <summary>Checks the login against the data file and opens the database it asks for.</summary>
        private bool Login(byte[] login)
        {
            this.packetSize = BitConverter.ToInt32(login, 8);
            string userName = ReadLoginString(login, 40);
            string password = DecodePassword(login, 44);
            string requested = ReadLoginString(login, 68);

            this.data = DataFile.Load(this.dataFile);
            var writer = new TokenWriter();
            if (!this.data.IsLoginValid(userName, password))
            {
                writer.Error(18456, 1, 14, "Login failed for user '" + userName + "'.", ServerName);
                writer.Done(0x0002, 0);
                this.Send(writer.ToArray());
                return false;
            }

            // An empty database name opens master here. SQL Server opens the login's default
            // database.
            this.database = string.IsNullOrEmpty(requested) ? "master" : requested;
            if (!this.data.HasDatabase(this.database))
            {
                writer.Error(4060, 1, 11, "Cannot open database \"" + this.database + "\" requested by the login. The login failed.", ServerName);
                writer.Error(18456, 1, 14, "Login failed for user '" + userName + "'.", ServerName);
                writer.Done(0x0002, 0);
                this.Send(writer.ToArray());
                return false;
            }

            writer.EnvChange(1, this.database, "master");
            writer.CollationChange();
            writer.EnvChange(2, "us_english", string.Empty);
            writer.LoginAck(ServerName);
            writer.EnvChange(4, this.packetSize.ToString(), "4096");
            writer.Done(0x0000, 0);
            this.Send(writer.ToArray());
            return true;
        }

        /// <summary>Runs the batch against the data file as it is now.</summary>
        private void RunBatch(byte[] batch)
        {
            int headersLength = BitConverter.ToInt32(batch, 0);
            string sql = Encoding.Unicode.GetString(batch, headersLength, batch.Length - headersLength);
            this.data = DataFile.Load(this.dataFile);

            var writer = new TokenWriter();
            QueryResult result;
            string error;
            if (Query.TryRun(sql, this.data, this.database, out result, out error))
            {
                writer.ColumnMetadata(result.Columns);
                foreach (var row in result.Rows)
                {
                    writer.Row(row);
                }

                writer.Done(0x0010, result.Rows.Count);
            }
            else
            {
                writer.Error(208, 1, 16, error, ServerName);
                writer.Done(0x0002, 0);
            }

            this.Send(writer.ToArray());
        }

        private static string ReadLoginString(byte[] login, int position)
        {
            int offset = BitConverter.ToUInt16(login, position);
            int length = BitConverter.ToUInt16(login, position + 2);
            return Encoding.Unicode.GetString(login, offset, length * 2);
        }

        /// <summary>Undoes the LOGIN7 password scrambling: XOR with 0xA5, then swap the nibbles.</summary>
        private static string DecodePassword(byte[] login, int position)
        {
            int offset = BitConverter.ToUInt16(login, position);
            int length = BitConverter.ToUInt16(login, position + 2) * 2;
            var bytes = new byte[length];
            for (int i = 0; i < length; i++)
            {
                int b = login[offset + i] ^ 0xA5;
                bytes[i] = (byte)(((b & 0x0F) << 4) | (b >> 4));
            }

            return Encoding.Unicode.GetString(bytes);
        }
    }
}
