using System;
using System.Data.Entity;
using System.IO;
using System.Runtime.CompilerServices;
using Abp;
using Abp.Dependency;
using SqlServerStandIn;
using Xunit;

// The seed rewrites files of the source tree: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WeOnlineApp.Tests
{
    public static class TestStart
    {
        [ModuleInitializer]
        public static void SetStandIn()
        {
            DbConfiguration.SetConfiguration(new SqlServerStandInConfiguration());
        }

        /// <summary>
        /// Starts the module as the web application does, on a container of its own.
        /// </summary>
        public static AbpBootstrapper StartModule(string defaultConnection = null)
        {
            var bootstrapper = AbpBootstrapper.Create<WeOnlineAppDataModule>(o => o.IocManager = new IocManager());
            bootstrapper.Initialize();
            if (defaultConnection != null)
            {
                bootstrapper.IocManager.Resolve<Abp.Configuration.Startup.IAbpStartupConfiguration>()
                    .DefaultNameOrConnectionString = defaultConnection;
            }

            return bootstrapper;
        }

        /// <summary>
        /// A connection string to a new, empty SQLite file.
        /// </summary>
        public static string NewDatabase()
        {
            var file = Path.Combine(Path.GetTempPath(), "weonline-" + Guid.NewGuid().ToString("N") + ".db");
            return "Data Source=" + file;
        }
    }
}
