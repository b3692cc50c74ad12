// Stand-in for SQL Server, which can't run here: SQLite runs in-process through System.Data.SQLite's
// Entity Framework 6 provider. Set it with DbConfiguration.SetConfiguration before the first context.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Infrastructure.Interception;
using System.Data.SQLite;
using System.Data.SQLite.EF6;
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public class SqlServerStandInConfiguration : DbConfiguration
    {
        public const string ProviderName = "System.Data.SQLite";

        public SqlServerStandInConfiguration()
        {
            SetProviderFactory(ProviderName, SQLiteFactory.Instance);
            SetProviderFactory("System.Data.SQLite.EF6", SQLiteProviderFactory.Instance);
            var services = ProviderServices;
            SetProviderServices(ProviderName, services);
            SetProviderServices("System.Data.SQLite.EF6", services);
            SetDefaultConnectionFactory(new SqliteConnectionFactory());
            SetMigrationSqlGenerator(ProviderName, () => new SqliteMigrationSqlGenerator());
            AddInterceptor(new TSqlInterceptor());
        }

        public static DbProviderServices ProviderServices =>
            (DbProviderServices)((System.IServiceProvider)SQLiteProviderFactory.Instance).GetService(typeof(DbProviderServices));
    }

    /// <summary>
    /// A bare name becomes the SQLite file of that name (Default.db for "Default"); a connection
    /// string is used as given. Foreign keys are enforced either way.
    /// </summary>
    public class SqliteConnectionFactory : IDbConnectionFactory
    {
        public DbConnection CreateConnection(string nameOrConnectionString)
        {
            var builder = nameOrConnectionString.Contains("=")
                ? new SQLiteConnectionStringBuilder(nameOrConnectionString)
                : new SQLiteConnectionStringBuilder { DataSource = nameOrConnectionString + ".db" };
            builder.ForeignKeys = true;
            return new SQLiteConnection(builder.ConnectionString);
        }
    }

    /// <summary>
    /// Turns the T-SQL that the seed sends into SQLite's: TRUNCATE TABLE empties the table and
    /// restarts its identity, and the [dbo]. schema prefix is dropped.
    /// </summary>
    public class TSqlInterceptor : DbCommandInterceptor
    {
        private static readonly Regex Truncate = new Regex(@"^\s*TRUNCATE\s+TABLE\s+(\S+)\s*$", RegexOptions.IgnoreCase);

        public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            var sql = command.CommandText.Replace("[dbo].", "");
            var truncate = Truncate.Match(sql);
            if (truncate.Success)
            {
                var table = truncate.Groups[1].Value;
                sql = $"DELETE FROM {table}; DELETE FROM sqlite_sequence WHERE name = @truncatedTable";
                var parameter = command.CreateParameter();
                parameter.ParameterName = "@truncatedTable";
                parameter.Value = table.Trim('[', ']');
                command.Parameters.Add(parameter);
            }

            command.CommandText = sql;
        }
    }
}
