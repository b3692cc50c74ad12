/*
 * Extension methods that run raw SQL on the context; TruncateTable builds its command from a table
 * name and passes it to Sql.
 */
using System.Text.RegularExpressions;
using WeOnlineApp.EF;

namespace WeOnlineApp.SeedData
{
    public static class ExecuteSql
    {
        /// <summary>
        /// Allows only word characters, brackets and dots, so "[dbo].[Sys_States]" passes, while a
        /// name with spaces or semicolons is silently skipped; the name has to be inlined into the
        /// SQL text because table names cannot be sent as parameters.
        /// </summary>
        private static readonly Regex TableNamePattern = new Regex(@"^[\w\[\]\.]+$");

        public static void TruncateTable(this WeOnlineAppDbContext context, string tableName)
        {
            if (string.IsNullOrEmpty(tableName))
            {
                return;
            }

            if (!TableNamePattern.IsMatch(tableName))
            {
                return;
            }

            context.Sql($"TRUNCATE TABLE {tableName}");
        }

        public static void Sql(this WeOnlineAppDbContext context, string sql)
        {
            if (string.IsNullOrEmpty(sql))
            {
                return;
            }

            context.Database.ExecuteSqlCommand(sql);
        }
    }
}
