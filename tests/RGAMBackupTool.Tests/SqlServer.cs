using System;
using System.IO;
using System.Xml.Linq;

namespace RGAMBackupTool.Tests
{
    /// <summary>
    /// The SQL Server stand-in that .ci/run starts on localhost:1433 (the README says how), and its
    /// data file with the logins and membership users.
    /// </summary>
    public static class SqlServer
    {
        public const string Instance = "localhost";
        public const string AdminUser = "sa";
        public const string AdminPassword = "RgamBackup#2016";
        public const string MembershipAdmin = "admin";
        public const string MembershipAdminPassword = "Admin#2016";

        public static readonly string DataFile = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "RGAM", "Data", "SqlServer", "RGAMDatabase.xml");

        /// <summary>Changes the data file for the length of the action, then puts it back.</summary>
        public static void WithData(Action<XDocument> change, Action action)
        {
            var original = File.ReadAllText(DataFile);
            try
            {
                var document = XDocument.Parse(original);
                change(document);
                document.Save(DataFile);
                action();
            }
            finally
            {
                File.WriteAllText(DataFile, original);
            }
        }
    }
}
