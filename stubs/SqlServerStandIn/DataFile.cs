// Stand-in for SQL Server: the database it keeps, a data file with the logins, the databases and
// the membership users of the membership database.
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;

    public class DataFile
    {
        private XDocument document;

        public static DataFile Load(string path)
        {
            return new DataFile { document = XDocument.Load(path) };
        }

        public bool IsLoginValid(string userName, string password)
        {
            return this.document.Root.Elements("Login").Any(
                login => string.Equals((string)login.Attribute("Name"), userName, StringComparison.OrdinalIgnoreCase)
                      && (string)login.Attribute("Password") == password);
        }

        public bool HasDatabase(string name)
        {
            return this.Database(name) != null;
        }

        /// <summary>The rows of a table of the database: element name is the table, attributes the columns.</summary>
        public IEnumerable<XElement> Rows(string database, string table)
        {
            var element = this.Database(database);
            return element == null ? Enumerable.Empty<XElement>() : element.Elements(table);
        }

        private XElement Database(string name)
        {
            return this.document.Root.Elements("Database").FirstOrDefault(
                database => string.Equals((string)database.Attribute("Name"), name, StringComparison.OrdinalIgnoreCase));
        }
    }
}
