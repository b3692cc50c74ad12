/*
 * Applies migrations for WeOnlineAppDbContext with the Configuration class below. It hands its
 * unit of work manager, per-tenant connection resolver and IoC resolver unchanged to the base.
 */
using Abp.Dependency;
using Abp.Domain.Uow;
using CalrivexZero.EntityFramework;
using CalrivexZero.MultiTenancy;
using WeOnlineApp.EF;

namespace WeOnlineApp.Migrations
{
    public class CalrivexDbMigrator : CalrivexZeroDbMigrator<WeOnlineAppDbContext, Configuration>
    {
        public CalrivexDbMigrator(
            IUnitOfWorkManager unitOfWorkManager,
            IDbPerTenantConnectionStringResolver connectionStringResolver,
            IIocResolver iocResolver)
            : base(unitOfWorkManager, connectionStringResolver, iocResolver)
        {
        }
    }
}
