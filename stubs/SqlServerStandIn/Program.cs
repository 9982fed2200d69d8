// Stand-in for SQL Server: a small TDS server on a loopback port that answers what the program's
// SqlConnectionService asks of it. It checks LOGIN7 against the logins of its data file, refuses
// unknown databases and answers the membership query from the membership users of the data file.
// The data file is read again for each connection, so a restore of it takes effect at once.
//
//   mono SqlServerStandIn.exe [--port 1433] [--data <file>]
//
// Without --data the data file is RGAM/Data/SqlServer/RGAMDatabase.xml under the common
// application data folder; when it is missing it is made from the RGAMDatabase.xml beside the program.
namespace SqlServerStandIn
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;

    public static class Program
    {
        public static int Main(string[] args)
        {
            int port = 1433;
            string dataFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RGAM", "Data", "SqlServer", "RGAMDatabase.xml");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port")
                {
                    port = int.Parse(args[i + 1]);
                }
                else if (args[i] == "--data")
                {
                    dataFile = args[i + 1];
                }
            }

            if (!File.Exists(dataFile))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(dataFile)));
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RGAMDatabase.xml"), dataFile);
            }

            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:{0}, data file {1}", port, dataFile);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                var session = new TdsSession(client, dataFile);
                new Thread(session.Run) { IsBackground = true }.Start();
            }
        }
    }
}
