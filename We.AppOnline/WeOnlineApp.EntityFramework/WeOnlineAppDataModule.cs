/*
 * Declares the Entity Framework data module, which ABP starts after the CalrivexZero EF module and
 * the core module, and registers this assembly's classes by convention.
 */
using System.Reflection;
using Abp.Modules;
using CalrivexZero;
using System.Data.Entity;
using WeOnlineApp.EF;

namespace WeOnlineApp
{
    [DependsOn(typeof(CalrivexZeroEfModule),typeof(WeOnlineAppCoreModule))]
    public class WeOnlineAppDataModule : AbpModule
    {
        public override void PreInitialize()
        {
            // A null initializer keeps EF from creating or changing the database itself.
            Database.SetInitializer<WeOnlineAppDbContext>(null);
            Configuration.DefaultNameOrConnectionString = "Default";
        }

        public override void Initialize()
        {
            IocManager.RegisterAssemblyByConvention(Assembly.GetExecutingAssembly());
        }
    }
}
