// Stand-in for SQL Server: the tokens of a TDS 7.4 response.
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Text;

    public class TokenWriter
    {
        /// <summary>Latin1_General, case insensitive (LCID 1033, sort 52).</summary>
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        private readonly MemoryStream stream = new MemoryStream();

        public byte[] ToArray()
        {
            return this.stream.ToArray();
        }

        public TokenWriter Done(ushort status, long rowCount)
        {
            this.Byte(0xFD);
            this.UShort(status);
            this.UShort(0);
            this.Bytes(BitConverter.GetBytes(rowCount));
            return this;
        }

        public void Error(int number, byte state, byte severity, string message, string serverName)
        {
            var body = new TokenWriter();
            body.Bytes(BitConverter.GetBytes(number));
            body.Byte(state);
            body.Byte(severity);
            body.UShort((ushort)message.Length);
            body.Bytes(Encoding.Unicode.GetBytes(message));
            body.BVarChar(serverName);
            body.BVarChar(string.Empty);
            body.Bytes(BitConverter.GetBytes(1));
            this.Token(0xAA, body.ToArray());
        }

        public void EnvChange(byte type, string newValue, string oldValue)
        {
            var body = new TokenWriter();
            body.Byte(type);
            body.BVarChar(newValue);
            body.BVarChar(oldValue);
            this.Token(0xE3, body.ToArray());
        }

        public void CollationChange()
        {
            var body = new TokenWriter();
            body.Byte(7);
            body.Byte((byte)Collation.Length);
            body.Bytes(Collation);
            body.Byte(0);
            this.Token(0xE3, body.ToArray());
        }

        /// <summary>TDS 7.4, SQL Server 14.0.</summary>
        public void LoginAck(string programName)
        {
            // Here the program name is whatever name is passed in. SQL Server always sends its own
            // product name.
            var body = new TokenWriter();
            body.Byte(1);
            body.Bytes(new byte[] { 0x74, 0x00, 0x00, 0x04 });
            body.BVarChar(programName);
            body.Bytes(new byte[] { 14, 0, 0, 0 });
            this.Token(0xAD, body.ToArray());
        }

        /// <summary>Columns of type nvarchar(4000).</summary>
        public void ColumnMetadata(IList<string> columns)
        {
            // Every column is described as nullable nvarchar(4000), and every value is sent as
            // text. SQL Server sends each column's own type.
            this.Byte(0x81);
            this.UShort((ushort)columns.Count);
            foreach (var column in columns)
            {
                this.Bytes(BitConverter.GetBytes(0));
                this.UShort(0x0001);
                this.Byte(0xE7);
                this.UShort(8000);
                this.Bytes(Collation);
                this.BVarChar(column);
            }
        }

        public void Row(IList<string> values)
        {
            this.Byte(0xD1);
            foreach (var value in values)
            {
                if (value == null)
                {
                    this.UShort(0xFFFF);
                }
                else
                {
                    var bytes = Encoding.Unicode.GetBytes(value);
                    this.UShort((ushort)bytes.Length);
                    this.Bytes(bytes);
                }
            }
        }

        private void Token(byte type, byte[] body)
        {
            this.Byte(type);
            this.UShort((ushort)body.Length);
            this.Bytes(body);
        }

        private void BVarChar(string value)
        {
            this.Byte((byte)value.Length);
            this.Bytes(Encoding.Unicode.GetBytes(value));
        }

        private void Byte(byte value)
        {
            this.stream.WriteByte(value);
        }

        private void UShort(ushort value)
        {
            this.Bytes(BitConverter.GetBytes(value));
        }

        private void Bytes(byte[] value)
        {
            this.stream.Write(value, 0, value.Length);
        }
    }
}
