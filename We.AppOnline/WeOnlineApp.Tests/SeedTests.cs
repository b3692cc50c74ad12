/*
 * Checks what the module's host migration seeds and how a repeated seed behaves. It then covers
 * the tenant migration, the counter creator, the SQL helpers on the context and the rewrite of the
 * language file. MigrateHost migrates a fresh or given SQLite database through the container and
 * returns its connection string; RepositoryTests uses it too. SourceFile finds project files from
 * the test output folder; the language test writes into one of them and restores its bytes
 * afterwards.
 */
using System.IO;
using System.Linq;
using WeOnlineApp.EF;
using WeOnlineApp.Migrations;
using WeOnlineApp.MultiTenancy;
using WeOnlineApp.SeedData;
using Xunit;

namespace WeOnlineApp.Tests
{
    public class SeedTests
    {
        /// <summary>
        /// Migrates and seeds a new host database through the module's CalrivexDbMigrator.
        /// </summary>
        internal static string MigrateHost(string database = null)
        {
            // With no argument a fresh database is made; passing one runs the seed again over
            // existing data, as the second test does.
            database = database ?? TestStart.NewDatabase();
            // The module is shut down before the caller opens its own contexts.
            using (var bootstrapper = TestStart.StartModule(database))
            {
                bootstrapper.IocManager.Resolve<CalrivexDbMigrator>().CreateOrMigrateForHost();
            }

            return database;
        }

        private static string SourceFile(params string[] path)
        {
            // Goes four levels up from the output folder: for a folder such as
            // WeOnlineApp.Tests/bin/Debug/<framework>/, that lands on the folder holding the
            // projects.
            var root = Path.GetFullPath(Path.Combine(System.AppContext.BaseDirectory, "..", "..", "..", ".."));
            return Path.Combine(new[] { root }.Concat(path).ToArray());
        }

        [Fact]
        public void Host_migration_seeds_functions_users_grants_settings_states_notifications_and_categories()
        {
            var database = MigrateHost();
            using (var context = new WeOnlineAppDbContext(database))
            {
                var functions = context.SysFunctions.ToList();
                // The root is the only function whose ParentNo is "0"; it has permission "Pages",
                // depth 0 and type Dir.
                var root = functions.Single(f => f.ParentNo == "0");
                Assert.Equal(("Pages", 0, 1), (root.PermissionName, root.Depth, root.FunctionType));
                var userMenu = functions.Single(f => f.FunctionNo == "UserMg");
                // Menus are type 2 at depth 2, with a page path as their Url.
                Assert.Equal(("Pages.SystemMg.UserMg", 2, 2, "BaseSystem/SysUsers"), (userMenu.PermissionName, userMenu.Depth, userMenu.FunctionType, userMenu.Url));
                var create = functions.Single(f => f.FunctionNo == "Create" && f.ParentNo == "UserMg");
                // A button's permission name is its menu's name plus "." and its FunctionNo, here
                // "Pages.SystemMg.UserMg" and "Create". Buttons are type 3 at depth 3, with an API
                // route as their Url.
                Assert.Equal(("Pages.SystemMg.UserMg.Create", 3, 3, "/api/services/app/Users/Create"), (create.PermissionName, create.Depth, create.FunctionType, create.Url));
                // Query under the same menu is type 9, None.
                Assert.Equal(9, functions.Single(f => f.FunctionNo == "Query" && f.ParentNo == "UserMg").FunctionType);
                Assert.Equal("/", functions.Single(f => f.FunctionNo == "UserSysSetting").Url);
                // Every PermissionType value occurs, and no other value does.
                Assert.Equal(new[] { 1, 2, 3, 9 }, functions.Select(f => f.FunctionType).Distinct().OrderBy(t => t));

                var permissionNames = File.ReadAllText(SourceFile("WeOnlineApp.Core", "Authorization", "PermissionNames.cs"));
                // The constant's name is the permission name with its dots removed.
                Assert.Contains("public const string PagesSystemMgUserMgCreate = \"Pages.SystemMg.UserMg.Create\";", permissionNames);
                var language = File.ReadAllText(SourceFile("WeOnlineApp.Web", "Localization", "SourceFiles", "Iwb-zh-Hans.xml"));
                // The language file uses that same name as the text key.
                Assert.Contains("<text name=\"PagesSystemMgUserMgCreate\" value=\"添加用户\" />", language);

                Assert.Equal(new[] { "administrator", "systemHost" }, context.Users.Where(u => u.TenantId == null).Select(u => u.UserName).OrderBy(n => n));
                var tenant = context.Tenants.Single();
                Assert.Equal("Calrivex", tenant.TenancyName);
                Assert.Equal(new[] { "Admin", "System" }, context.Roles.Where(r => r.TenantId == tenant.Id).Select(r => r.Name).OrderBy(n => n));
                var system = context.Users.Single(u => u.TenantId == tenant.Id && u.UserName == "system");
                Assert.Single(context.Users, u => u.TenantId == tenant.Id && u.UserName == "admin");
                var systemRole = context.Roles.Single(r => r.Name == "System");
                // Only the tenant's system user gets a role row, and it holds the System role.
                Assert.Equal(systemRole.Id, context.UserRoles.Single(ur => ur.UserId == system.Id).RoleId);
                // One granted row per function for administrator, systemHost, admin and both roles.
                Assert.Equal(5 * functions.Count, context.Permissions.Count(p => p.IsGranted));
                Assert.Equal(5, context.Permissions.Select(p => p.Master + ":" + p.MasterValue).Distinct().Count());

                // All 19 settings are tenant-level settings of tenant 1, with no user.
                Assert.Equal(19, context.Settings.Count(s => s.TenantId == 1 && s.UserId == null));
                Assert.Equal(27, context.SysStates.Count());
                Assert.Equal(new[] { "UserSendMsg", "UserWelcomeMsg" }, context.Notifications.Select(n => n.NotificationName).OrderBy(n => n));

                // Each category's path is its parent's path plus its own id.
                var categories = context.SubjectCategoryInfos.ToDictionary(c => c.Id);
                // There are eight categories. The root's path is its own id, and JY001000000007
                // sits two levels down, under JY001000000001.
                Assert.Equal(8, categories.Count);
                Assert.Equal("JY000000000000", categories["JY000000000000"].CategoryPath);
                Assert.Equal("JY000000000000,JY001000000001", categories["JY001000000001"].CategoryPath);
                Assert.Equal("JY000000000000,JY001000000001,JY001000000007", categories["JY001000000007"].CategoryPath);
                Assert.All(categories.Values.Where(c => c.ParentNo != null),
                    c => Assert.Equal(categories[c.ParentNo].CategoryPath + "," + c.Id, c.CategoryPath));
            }
        }

        [Fact]
        public void Second_seed_adds_no_user_role_or_tenant_and_restores_settings_and_labels()
        {
            var database = MigrateHost();
            using (var context = new WeOnlineAppDbContext(database))
            {
                // Changes one seeded setting and drops one state label, then seeds again.
                context.Settings.Single(s => s.Name == "SYSTEMNAME").Value = "changed";
                context.SysStates.Remove(context.SysStates.First());
                context.SaveChanges();
            }

            MigrateHost(database);
            using (var context = new WeOnlineAppDbContext(database))
            {
                // Four users, two roles, one tenant and one user-role row: the second seed
                // duplicated nothing.
                Assert.Equal((4, 2, 1, 1), (context.Users.Count(), context.Roles.Count(), context.Tenants.Count(), context.UserRoles.Count()));
                // The changed setting is back to its seeded value, and the dropped label is back
                // too.
                Assert.Equal("系统管理平台", context.Settings.Single(s => s.Name == "SYSTEMNAME").Value);
                Assert.Equal(19, context.Settings.Count());
                Assert.Equal(27, context.SysStates.Count());
                // A grant that is there already is not added again.
                Assert.Equal(5 * context.SysFunctions.Count(), context.Permissions.Count());
            }
        }

        [Fact]
        public void Tenant_with_its_own_database_is_migrated_and_one_without_is_left_alone()
        {
            var host = TestStart.NewDatabase();
            var own = TestStart.NewDatabase();
            using (var bootstrapper = TestStart.StartModule(host))
            {
                var migrator = bootstrapper.IocManager.Resolve<CalrivexDbMigrator>();
                // A tenant with no connection string of its own is skipped, so the host database
                // file is never created.
                migrator.CreateOrMigrateForTenant(new Tenant("shared", "Shared"));
                // These connection strings have the form "Data Source=<path>", so the substring is
                // the file path.
                Assert.False(File.Exists(host.Substring("Data Source=".Length)));

                // With its own connection string, the tenant's database is migrated and seeded in
                // full.
                migrator.CreateOrMigrateForTenant(new Tenant("own", "Own") { ConnectionString = own });
            }

            Assert.False(File.Exists(host.Substring("Data Source=".Length)));
            using (var context = new WeOnlineAppDbContext(own))
            {
                // That database has both migrations, the function tree and one tenant row.
                Assert.Equal(2, context.Database.SqlQuery<string>("SELECT MigrationId FROM __MigrationHistory").Count());
                Assert.NotEmpty(context.SysFunctions);
                Assert.Single(context.Tenants);
            }
        }

        [Fact]
        public void App_guid_counters_start_once_and_keep_their_last_id()
        {
            var database = MigrateHost();
            using (var context = new WeOnlineAppDbContext(database))
            {
                // On a fresh database three counters appear: id types 0 and 1 start at 100000 and
                // type 2 at 1000, each with step 1.
                new DefaultAppGuidsCreator(context).Create();
                Assert.Equal(new[] { "0:100000:1", "1:100000:1", "2:1000:1" },
                    context.SysAppGuids.OrderBy(g => g.IdType).ToList().Select(g => $"{g.IdType}:{g.LastId}:{g.Step}"));
                // Advances counter 0 as if five ids had been drawn.
                context.SysAppGuids.First(g => g.IdType == 0).LastId = 100005;
                context.SaveChanges();
            }

            using (var context = new WeOnlineAppDbContext(database))
            {
                // A second Create leaves the existing counters alone, so the advanced LastId
                // survives.
                new DefaultAppGuidsCreator(context).Create();
            }

            using (var context = new WeOnlineAppDbContext(database))
            {
                Assert.Equal(new[] { "0:100005:1", "1:100000:1", "2:1000:1" },
                    context.SysAppGuids.OrderBy(g => g.IdType).ToList().Select(g => $"{g.IdType}:{g.LastId}:{g.Step}"));
            }
        }

        [Fact]
        public void Execute_sql_truncates_by_name_skips_a_bad_name_and_ignores_an_empty_statement()
        {
            var database = MigrateHost();
            using (var context = new WeOnlineAppDbContext(database))
            {
                // A name carrying a second statement is not run at all: both tables keep their 27
                // and 19 rows.
                context.TruncateTable("[dbo].[Sys_States]; DELETE FROM [dbo].[Sys_Settings]");
                Assert.Equal((27, 19), (context.SysStates.Count(), context.Settings.Count()));

                // A plain bracketed table name empties that table.
                context.TruncateTable("[dbo].[Sys_States]");
                Assert.Equal(0, context.SysStates.Count());

                // An empty statement is ignored without error, while a real one runs and drops one
                // of the 19 settings.
                context.Sql("");
                context.Sql("DELETE FROM [dbo].[Sys_Settings] WHERE Name = 'SYSTEMNAME'");
                Assert.Equal(18, context.Settings.Count());
            }
        }

        [Fact]
        public void Language_block_is_replaced_between_the_markers_only()
        {
            var file = SourceFile("WeOnlineApp.Web", "Localization", "SourceFiles", "Iwb-zh-Hans.xml");
            // The exact bytes are kept so the shipped file is restored even if an assertion fails.
            var shipped = File.ReadAllBytes(file);
            try
            {
                // The old block is a bare line break, which also stands outside the markers, where it must stay.
                File.WriteAllText(file, "<texts>\n<!--FUNCTION AND MENU NAME START-->\n<!--FUNCTION AND MENU NAME END-->\n</texts>\n");
                MigrateHost();
                var text = File.ReadAllText(file);
                // The generated block uses CRLF line breaks and four-space indents and starts,
                // after a blank line, with the entry for "Pages". The LF breaks outside the
                // markers stay as they were.
                Assert.StartsWith("<texts>\n<!--FUNCTION AND MENU NAME START-->\r\n\r\n    <text name=\"Pages\"", text);
                // The block ends with a CRLF blank line before the end marker.
                Assert.EndsWith("/>\r\n\r\n<!--FUNCTION AND MENU NAME END-->\n</texts>\n", text);
            }
            finally
            {
                File.WriteAllBytes(file, shipped);
            }
        }
    }
}
