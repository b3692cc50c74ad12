// Stand-in for SQL Server's migration SQL generator: writes SQLite's SQL for the operations this
// project's migrations hold.
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Migrations.Model;
using System.Data.Entity.Migrations.Sql;
using System.Globalization;
using System.Linq;

namespace SqlServerStandIn
{
    public class SqliteMigrationSqlGenerator : MigrationSqlGenerator
    {
        public override IEnumerable<MigrationStatement> Generate(IEnumerable<MigrationOperation> migrationOperations, string providerManifestToken)
        {
            var operations = migrationOperations.ToList();
            ProviderManifest = SqlServerStandInConfiguration.ProviderServices.GetProviderManifest(providerManifestToken);
            // SQLite can't add a foreign key to an existing table: those of a table created in the
            // same batch go into its CREATE TABLE.
            var created = operations.OfType<CreateTableOperation>().Select(t => t.Name).ToList();
            var folded = operations.OfType<AddForeignKeyOperation>().Where(k => created.Contains(k.DependentTable)).ToList();
            // Nor can it drop a foreign key: key checks wait for the end of the batch, so tables
            // can be dropped in Down's order as they are on SQL Server once the keys are gone.
            var sql = new List<string> { "PRAGMA defer_foreign_keys = ON" };
            foreach (var operation in operations)
            {
                switch (operation)
                {
                    case CreateTableOperation table:
                        sql.Add(CreateTable(table, folded.Where(k => k.DependentTable == table.Name)));
                        break;
                    case AddForeignKeyOperation key when folded.Contains(key):
                    case DropForeignKeyOperation _:
                        break;
                    case CreateIndexOperation index:
                        sql.Add($"CREATE {(index.IsUnique ? "UNIQUE " : "")}INDEX {Quote(IndexName(index.Table, index.Name))} ON {Quote(Name(index.Table))} ({Columns(index.Columns)})");
                        break;
                    case DropIndexOperation index:
                        sql.Add($"DROP INDEX {Quote(IndexName(index.Table, index.Name))}");
                        break;
                    case DropTableOperation table:
                        sql.Add($"DROP TABLE {Quote(Name(table.Name))}");
                        break;
                    case AddColumnOperation column:
                        sql.Add($"ALTER TABLE {Quote(Name(column.Table))} ADD COLUMN {Column(column.Column, false, true)}");
                        break;
                    case DropColumnOperation column:
                        sql.Add($"ALTER TABLE {Quote(Name(column.Table))} DROP COLUMN {Quote(column.Name)}");
                        break;
                    case HistoryOperation history:
                        sql.AddRange(history.CommandTrees.Select(History));
                        break;
                    case SqlOperation statement:
                        sql.Add(statement.Sql);
                        break;
                    default:
                        throw new NotSupportedException($"The SQLite stand-in has no SQL for {operation.GetType().Name}.");
                }
            }

            return sql.Select(s => new MigrationStatement { Sql = s });
        }

        private string CreateTable(CreateTableOperation table, IEnumerable<AddForeignKeyOperation> keys)
        {
            var key = table.PrimaryKey;
            var rowId = key != null && key.Columns.Count == 1
                ? table.Columns.FirstOrDefault(c => c.Name == key.Columns[0] && c.IsIdentity && IsInteger(c.Type))
                : null;
            var parts = table.Columns.Select(c => Column(c, c == rowId, false)).ToList();
            if (key != null && rowId == null)
            {
                parts.Add($"PRIMARY KEY ({Columns(key.Columns)})");
            }

            parts.AddRange(keys.Select(k =>
                $"FOREIGN KEY ({Columns(k.DependentColumns)}) REFERENCES {Quote(Name(k.PrincipalTable))} ({Columns(k.PrincipalColumns)}){(k.CascadeDelete ? " ON DELETE CASCADE" : "")}"));
            return $"CREATE TABLE {Quote(Name(table.Name))} (\n    {string.Join(",\n    ", parts)}\n)";
        }

        /// <summary>
        /// A single integer identity key becomes SQLite's row id. A NOT NULL column added to a
        /// table gets its type's default, as SQL Server's generator gives it.
        /// </summary>
        private string Column(ColumnModel column, bool rowId, bool adding)
        {
            if (rowId)
            {
                return $"{Quote(column.Name)} integer PRIMARY KEY AUTOINCREMENT";
            }

            var sql = $"{Quote(column.Name)} {column.StoreType ?? ProviderManifest.GetStoreType(column.TypeUsage).EdmType.Name}";
            if (column.IsNullable == false)
            {
                sql += " NOT NULL";
            }

            var defaultValue = column.DefaultValue ?? (adding && column.IsNullable == false ? column.ClrDefaultValue : null);
            if (defaultValue != null)
            {
                sql += " DEFAULT " + Literal(defaultValue);
            }
            else if (column.DefaultValueSql != null)
            {
                sql += $" DEFAULT ({column.DefaultValueSql})";
            }

            return sql;
        }

        /// <summary>
        /// The provider writes the history row's command; its parameters are put in as literals.
        /// </summary>
        private string History(DbModificationCommandTree tree)
        {
            using (var command = SqlServerStandInConfiguration.ProviderServices.CreateCommandDefinition(ProviderManifest, tree).CreateCommand())
            {
                var sql = command.CommandText;
                foreach (var parameter in command.Parameters.Cast<System.Data.Common.DbParameter>().OrderByDescending(p => p.ParameterName.Length))
                {
                    sql = sql.Replace(parameter.ParameterName, Literal(parameter.Value));
                }

                return sql;
            }
        }

        private static bool IsInteger(PrimitiveTypeKind type) =>
            type == PrimitiveTypeKind.Int16 || type == PrimitiveTypeKind.Int32 || type == PrimitiveTypeKind.Int64;

        private static string Literal(object value)
        {
            switch (value)
            {
                case null:
                case DBNull _:
                    return "NULL";
                case bool b:
                    return b ? "1" : "0";
                case string s:
                    return "'" + s.Replace("'", "''") + "'";
                case byte[] bytes:
                    return "X'" + Convert.ToHexString(bytes) + "'";
                case Guid guid:
                    return "X'" + Convert.ToHexString(guid.ToByteArray()) + "'";
                case DateTime time:
                    return "'" + time.ToString("yyyy-MM-dd HH:mm:ss.FFFFFFF", CultureInfo.InvariantCulture) + "'";
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// SQLite has no schemas: "dbo.Sys_Users" is the table Sys_Users.
        /// </summary>
        private static string Name(string name) => name.Substring(name.LastIndexOf('.') + 1);

        /// <summary>
        /// SQLite's index names hold for the whole database, so each carries its table's name.
        /// </summary>
        private static string IndexName(string table, string index) => $"{Name(table)}_{index}";

        private static string Quote(string name) => "\"" + name + "\"";

        private static string Columns(IEnumerable<string> columns) => string.Join(", ", columns.Select(Quote));
    }
}
