/*
 * Starts the data module with no database given. It checks that the default connection name is
 * "Default" and that the migrator and the DbContext both resolve from the container.
 */
using Abp.Configuration.Startup;
using WeOnlineApp.EF;
using WeOnlineApp.Migrations;
using Xunit;

namespace WeOnlineApp.Tests
{
    public class ModuleTests
    {
        [Fact]
        public void Module_starts_with_its_migrator_and_context()
        {
            using (var bootstrapper = TestStart.StartModule())
            {
                var ioc = bootstrapper.IocManager;
                Assert.Equal("Default", ioc.Resolve<IAbpStartupConfiguration>().DefaultNameOrConnectionString);
                Assert.NotNull(ioc.Resolve<CalrivexDbMigrator>());
                using (var context = ioc.Resolve<WeOnlineAppDbContext>())
                {
                    Assert.NotNull(context.SysFunctions);
                }
            }
        }
    }
}
