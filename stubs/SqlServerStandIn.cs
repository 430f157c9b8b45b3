// Stand-in for SQL Server, which cannot run here: an ADO.NET provider, registered in App.config,
// that hands the work to SQLite. It only drops the [ValneZo].[dbo]. and [dbo]. qualifiers, which
// SQLite cannot parse, from each command; the rest runs as written. An empty database (a missing
// file) is first built from the program's script mimenex.sql and the sample rows in sample.sql.
namespace mimenex.Stubs
{
    using System;
    using System.Data.Common;
    using System.IO;
    using Microsoft.Data.Sqlite;

    public sealed class SqlServerStandIn : DbProviderFactory
    {
        public static readonly SqlServerStandIn Instance = new SqlServerStandIn();

        public override DbConnection CreateConnection()
        {
            return new Connection();
        }

        private sealed class Connection : SqliteConnection
        {
            public override void Open()
            {
                base.Open();
                DbCommand command = CreateDbCommand();
                command.CommandText = "SELECT COUNT(*) FROM sqlite_master";
                if (Convert.ToInt32(command.ExecuteScalar()) == 0)
                {
                    foreach (string script in new[] { "mimenex.sql", "sample.sql" })
                    {
                        command.CommandText = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, script));
                        command.ExecuteNonQuery();
                    }
                }
            }

            protected override DbCommand CreateDbCommand()
            {
                return new Command { Connection = this };
            }
        }

        private sealed class Command : SqliteCommand
        {
            public override string CommandText
            {
                get { return base.CommandText; }
                set { base.CommandText = value.Replace("[ValneZo].[dbo].", "").Replace("[dbo].", ""); }
            }
        }
    }
}
