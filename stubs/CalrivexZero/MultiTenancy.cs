// Stand-in for the CalrivexZero framework's multi-tenancy types, which no registry serves.
using Abp.Configuration.Startup;
using Abp.Domain.Entities.Auditing;
using Abp.Domain.Uow;
using Abp.MultiTenancy;

namespace CalrivexZero.MultiTenancy
{
    /// <summary>
    /// A tenant; one with its own ConnectionString keeps its data in its own database.
    /// </summary>
    public abstract class TenantBase : FullAuditedEntity<int>
    {
        public virtual string TenancyName { get; set; }

        public virtual string Name { get; set; }

        public virtual string ConnectionString { get; set; }
    }

    public class DbPerTenantConnectionStringResolveArgs : ConnectionStringResolveArgs
    {
        public DbPerTenantConnectionStringResolveArgs(TenantBase tenant)
            : base(tenant == null ? MultiTenancySides.Host : MultiTenancySides.Tenant)
        {
            Tenant = tenant;
        }

        public TenantBase Tenant { get; }
    }

    public interface IDbPerTenantConnectionStringResolver : IConnectionStringResolver
    {
    }

    /// <summary>
    /// The host gets the configured default; a tenant gets its own connection string when it has one.
    /// </summary>
    public class DbPerTenantConnectionStringResolver : DefaultConnectionStringResolver, IDbPerTenantConnectionStringResolver
    {
        public DbPerTenantConnectionStringResolver(IAbpStartupConfiguration configuration)
            : base(configuration)
        {
        }

        public override string GetNameOrConnectionString(ConnectionStringResolveArgs args)
        {
            var connectionString = (args as DbPerTenantConnectionStringResolveArgs)?.Tenant?.ConnectionString;
            return string.IsNullOrEmpty(connectionString) ? base.GetNameOrConnectionString(args) : connectionString;
        }
    }
}
