/*
 * Order matters. The Entity Framework configuration is set before any context exists, and the
 * connection override is applied after Initialize but before the migrator runs. Tenants are read
 * only after the host migration, because their rows live in the host database.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Abp;
using Abp.Configuration.Startup;
using SqlServerStandIn;
using WeOnlineApp;
using WeOnlineApp.EF;
using WeOnlineApp.Migrations;

// Starts the data layer as the application does: migrates and seeds the host database (the first
// argument as its connection string, else the module's "Default") and each tenant that has its own
// database, then prints what the seed left.
DbConfiguration.SetConfiguration(new SqlServerStandInConfiguration());
// Disposing the bootstrapper at the end shuts the modules down and releases the container.
using (var bootstrapper = AbpBootstrapper.Create<WeOnlineAppDataModule>())
{
    bootstrapper.Initialize();
    var configuration = bootstrapper.IocManager.Resolve<IAbpStartupConfiguration>();
    if (args.Length > 0)
    {
        configuration.DefaultNameOrConnectionString = args[0];
    }

    var migrator = bootstrapper.IocManager.Resolve<CalrivexDbMigrator>();
    migrator.CreateOrMigrateForHost();

    // Opened on the same name or connection string, so it reads the host database that was just
    // migrated.
    using (var context = new WeOnlineAppDbContext(configuration.DefaultNameOrConnectionString))
    {
        // ToList loads every tenant before the loop, so no query stays open while each tenant is
        // migrated.
        foreach (var tenant in context.Tenants.ToList())
        {
            migrator.CreateOrMigrateForTenant(tenant);
        }

        Console.WriteLine($"Sys_Functions: {context.SysFunctions.Count()}");
        Console.WriteLine($"Sys_Users: {context.Users.Count()}");
        Console.WriteLine($"Sys_Tenants: {context.Tenants.Count()}");
        Console.WriteLine($"Sys_Roles: {context.Roles.Count()}");
        Console.WriteLine($"Sys_UserRoles: {context.UserRoles.Count()}");
        Console.WriteLine($"Sys_Permissions: {context.Permissions.Count()}");
        Console.WriteLine($"Sys_Settings: {context.Settings.Count()}");
        Console.WriteLine($"Sys_States: {context.SysStates.Count()}");
        Console.WriteLine($"Sys_Notifications: {context.Notifications.Count()}");
        Console.WriteLine($"Base_SubjectCategories: {context.SubjectCategoryInfos.Count()}");
        // Ordering by Id fixes which four names are printed from one run to the next.
        foreach (var name in context.SysFunctions.OrderBy(f => f.Id).Select(f => f.PermissionName).Take(4))
        {
            Console.WriteLine($"permission: {name}");
        }

        foreach (var path in context.SubjectCategoryInfos.OrderBy(c => c.Id).Select(c => c.CategoryPath).Take(3))
        {
            Console.WriteLine($"category path: {path}");
        }
    }
}
