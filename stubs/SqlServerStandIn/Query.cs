// Stand-in for SQL Server: the one query it answers, the membership query that selects columns of
// the membership users whose user name is given, in the database of the connection.
namespace SqlServerStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text.RegularExpressions;

    public class QueryResult
    {
        public List<string> Columns = new List<string>();

        public List<List<string>> Rows = new List<List<string>>();
    }

    public static class Query
    {
        private static readonly Regex MembershipQuery = new Regex(
            @"^\s*SELECT\s+(?<columns>.+?)\s+FROM\s+(dbo\.)?aspnet_Users\b.*?\bJOIN\s+(dbo\.)?aspnet_Membership\b.*?\bWHERE\s+(\w+\.)?UserName\s*=\s*'(?<name>(?:[^']|'')*)'\s*;?\s*$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public static bool TryRun(string sql, DataFile data, string database, out QueryResult result, out string error)
        {
            result = null;
            var match = MembershipQuery.Match(sql);
            // Every other batch gets error 208 here, whatever it asks. SQL Server would run it.
            if (!match.Success)
            {
                error = "Invalid object name 'dbo.aspnet_Users'.";
                return false;
            }

            result = new QueryResult();
            foreach (var column in match.Groups["columns"].Value.Split(','))
            {
                var name = column.Trim();
                result.Columns.Add(name.Substring(name.LastIndexOf('.') + 1));
            }

            string userName = match.Groups["name"].Value.Replace("''", "'");
            foreach (var user in data.Rows(database, "MembershipUser").Where(u => string.Equals((string)u.Attribute("UserName"), userName, StringComparison.OrdinalIgnoreCase)))
            {
                result.Rows.Add(result.Columns.Select(c => (string)user.Attribute(c)).ToList());
            }

            error = null;
            return true;
        }
    }
}
