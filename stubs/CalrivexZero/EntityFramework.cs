// Stand-in for the CalrivexZero framework's Entity Framework base context and migrator, which no
// registry serves.
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Transactions;
using Abp.Dependency;
using Abp.Domain.Entities;
using Abp.Domain.Uow;
using Abp.Notifications;
using CalrivexZero.Authorization.Base.Permissions;
using CalrivexZero.Authorization.Base.Roles;
using CalrivexZero.Authorization.Base.SystemInfo;
using CalrivexZero.Authorization.Base.Users;
using CalrivexZero.Authorization.Users;
using CalrivexZero.MultiTenancy;

namespace CalrivexZero.EntityFramework
{
    /// <summary>
    /// The framework's tables, mapped to their Sys_ names.
    /// </summary>
    public abstract class CalrivexZeroDbContext<TTenant, TRole, TUser> : DbContext
        where TTenant : TenantBase
        where TRole : RoleBase
        where TUser : UserBase
    {
        public IDbSet<TTenant> Tenants { get; set; }
        public IDbSet<TRole> Roles { get; set; }
        public IDbSet<TUser> Users { get; set; }
        public IDbSet<UserRole> UserRoles { get; set; }
        public IDbSet<PermissionSetting> Permissions { get; set; }
        public IDbSet<SysSetting> Settings { get; set; }
        public IDbSet<NotificationInfo> Notifications { get; set; }
        public IDbSet<SysAppGuid> SysAppGuids { get; set; }

        protected CalrivexZeroDbContext(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }

        protected CalrivexZeroDbContext(DbConnection existingConnection, bool contextOwnsConnection)
            : base(existingConnection, contextOwnsConnection)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            modelBuilder.Entity<TTenant>().ToTable("Sys_Tenants");
            modelBuilder.Entity<TRole>().ToTable("Sys_Roles");
            modelBuilder.Entity<TUser>().ToTable("Sys_Users");
            var notification = modelBuilder.Entity<NotificationInfo>().ToTable("Sys_Notifications");
            notification.Ignore(n => n.TargetNotifiersList);
            // The seed gives each notification its own id.
            notification.Property(n => n.Id).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // The inherited IsDeleted can't carry an attribute, so every soft-delete table gets its
            // index here.
            modelBuilder.Types<ISoftDelete>().Configure(c => c.Property(e => e.IsDeleted)
                .HasColumnAnnotation(IndexAnnotation.AnnotationName, new IndexAnnotation(new IndexAttribute())));
        }
    }

    public interface IMultiTenantSeed
    {
        TenantBase Tenant { get; set; }
    }

    /// <summary>
    /// Creates or migrates the host database, or a tenant's own, to the latest migration and
    /// seeds it with the configuration's Tenant set.
    /// </summary>
    public abstract class CalrivexZeroDbMigrator<TDbContext, TConfiguration> : ITransientDependency
        where TDbContext : DbContext
        where TConfiguration : DbMigrationsConfiguration<TDbContext>, IMultiTenantSeed, new()
    {
        private readonly IUnitOfWorkManager _unitOfWorkManager;
        private readonly IDbPerTenantConnectionStringResolver _connectionStringResolver;
        private readonly IIocResolver _iocResolver;

        protected CalrivexZeroDbMigrator(IUnitOfWorkManager unitOfWorkManager,
            IDbPerTenantConnectionStringResolver connectionStringResolver, IIocResolver iocResolver)
        {
            _unitOfWorkManager = unitOfWorkManager;
            _connectionStringResolver = connectionStringResolver;
            _iocResolver = iocResolver;
        }

        public virtual void CreateOrMigrateForHost()
        {
            CreateOrMigrate(null);
        }

        /// <summary>
        /// A tenant without its own connection string shares the host database and is left alone.
        /// </summary>
        public virtual void CreateOrMigrateForTenant(TenantBase tenant)
        {
            if (string.IsNullOrEmpty(tenant.ConnectionString))
            {
                return;
            }

            CreateOrMigrate(tenant);
        }

        protected virtual void CreateOrMigrate(TenantBase tenant)
        {
            var nameOrConnectionString = _connectionStringResolver.GetNameOrConnectionString(
                new DbPerTenantConnectionStringResolveArgs(tenant));

            using (var unitOfWork = _unitOfWorkManager.Begin(TransactionScopeOption.Suppress))
            using (var context = _iocResolver.ResolveAsDisposable<TDbContext>(new { nameOrConnectionString }))
            {
                var initializer = new MigrateDatabaseToLatestVersion<TDbContext, TConfiguration>(
                    true, new TConfiguration { Tenant = tenant });
                initializer.InitializeDatabase(context.Object);
                unitOfWork.Complete();
            }
        }
    }
}
