/*
 * Runs the Entity Framework migrations against new SQLite database files and inspects the results
 * with raw SQL through Query and its helpers. One test migrates an empty database to the latest
 * migration and checks the history, schema, seed data and foreign keys. The other steps down to
 * the first migration, then to nothing, and back up, checking that each Down undoes its Up.
 */
using System.Collections.Generic;
using System.Data.Entity.Infrastructure;
using System.Data.Entity.Migrations;
using System.Data.SQLite;
using System.Linq;
using WeOnlineApp.EF;
using WeOnlineApp.Migrations;
using WeOnlineApp.Question;
using Xunit;

namespace WeOnlineApp.Tests
{
    public class MigrationTests
    {
        private const string InitCreate = "202008050851223_InitCreate";

        /// <summary>
        /// Points the project's migration configuration at the given SQLite connection, so Update
        /// acts on that file and not on the configured default.
        /// </summary>
        private static DbMigrator Migrator(string connectionString)
        {
            return new DbMigrator(new Migrations.Configuration
            {
                TargetDatabase = new DbConnectionInfo(connectionString, "System.Data.SQLite")
            });
        }

        /// <summary>
        /// Returns one string per row with its columns joined by "|"; for example, columns a and b
        /// give "a|b". A NULL column comes out empty, because DBNull prints as an empty string.
        /// </summary>
        public static List<string> Query(string connectionString, string sql)
        {
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var command = new SQLiteCommand(sql, connection))
                using (var reader = command.ExecuteReader())
                {
                    var rows = new List<string>();
                    while (reader.Read())
                    {
                        rows.Add(string.Join("|", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
                    }

                    return rows;
                }
            }
        }

        /// <summary>
        /// Leaves out SQLite's own tables such as sqlite_sequence, so a fully reverted database
        /// gives an empty list.
        /// </summary>
        private static List<string> Tables(string connectionString) =>
            Query(connectionString, "SELECT name FROM sqlite_master WHERE type = 'table' AND name NOT LIKE 'sqlite%'");

        private static List<string> Columns(string connectionString, string table) =>
            Query(connectionString, $"SELECT name FROM pragma_table_info('{table}')");

        [Fact]
        public void Empty_database_migrates_to_the_latest_and_is_seeded()
        {
            var database = TestStart.NewDatabase();
            Migrator(database).Update();

            Assert.Equal(new[] { InitCreate + "|AdminSystem-WeOnlineApp", "202008051542064_Update200805001|AdminSystem-WeOnlineApp" },
                Query(database, "SELECT MigrationId, ContextKey FROM __MigrationHistory ORDER BY MigrationId"));
            Assert.Contains("Train_QuestionFavoriteInfos", Tables(database));
            Assert.DoesNotContain("IsFavorite", Columns(database, "Train_QuestionInfos"));
            Assert.NotEmpty(Query(database, "SELECT * FROM Sys_Functions"));

            // A favourite of a question and a user that don't exist breaks two foreign keys.
            using (var context = new WeOnlineAppDbContext(database))
            {
                context.QuestionFavoriteInfos.Add(new QuestionFavoriteInfo { QuestionNo = "none", UserId = 999 });
                Assert.Throws<DbUpdateException>(() => context.SaveChanges());
            }

            // The failed save left no row behind.
            Assert.Empty(Query(database, "SELECT * FROM Train_QuestionFavoriteInfos"));
        }

        [Fact]
        public void Migrating_down_reverses_each_migration_and_up_again_works()
        {
            var database = TestStart.NewDatabase();
            var migrator = Migrator(database);
            migrator.Update();

            // Migrating down to the first migration runs the later migration's Down: IsFavorite
            // returns and the favourites table is dropped.
            migrator.Update(InitCreate);
            Assert.Contains("IsFavorite", Columns(database, "Train_QuestionInfos"));
            Assert.DoesNotContain("Train_QuestionFavoriteInfos", Tables(database));

            // "0" targets the state before any migration, so every Down runs.
            migrator.Update("0");
            Assert.Empty(Tables(database));

            migrator.Update();
            // The history is back to both migrations, with no duplicate rows.
            Assert.Equal(2, Query(database, "SELECT * FROM __MigrationHistory").Count);
            Assert.Contains("Train_QuestionFavoriteInfos", Tables(database));
        }
    }
}
