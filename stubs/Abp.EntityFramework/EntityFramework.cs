// Stand-in for Abp.EntityFramework, ABP's Entity Framework 6 integration, which no registry serves
// for this ABP version. Holds only what this library uses: the context provider, the repository
// base over it, and the unit of work whose contexts the provider hands out, registered by the module.
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using Abp.Dependency;
using Abp.Domain.Entities;
using Abp.Domain.Repositories;
using Abp.Domain.Uow;
using Abp.Modules;
using Castle.MicroKernel.Registration;

namespace Abp.EntityFramework
{
    public interface IDbContextProvider<out TDbContext> where TDbContext : DbContext
    {
        TDbContext GetDbContext();
    }

    /// <summary>
    /// Gives the current unit of work's own context, so every repository in one unit of work
    /// shares it.
    /// </summary>
    public class UnitOfWorkDbContextProvider<TDbContext> : IDbContextProvider<TDbContext> where TDbContext : DbContext
    {
        private readonly ICurrentUnitOfWorkProvider _currentUnitOfWorkProvider;

        public UnitOfWorkDbContextProvider(ICurrentUnitOfWorkProvider currentUnitOfWorkProvider)
        {
            _currentUnitOfWorkProvider = currentUnitOfWorkProvider;
        }

        public TDbContext GetDbContext()
        {
            var unitOfWork = _currentUnitOfWorkProvider.Current as EfUnitOfWork
                             ?? throw new AbpException("A DbContext is only given inside a unit of work.");
            return unitOfWork.GetOrCreateDbContext<TDbContext>();
        }
    }

    /// <summary>
    /// Makes one context per context type on first use, saves them all on completion and releases
    /// them on disposal; a unit of work disposed without completing saves nothing.
    /// </summary>
    public class EfUnitOfWork : UnitOfWorkBase
    {
        private readonly IIocResolver _iocResolver;
        /// <summary>
        /// Keyed by context type alone, unlike ABP's EfUnitOfWork, which keys each context by its
        /// type and connection string. So within one unit of work, a second connection string for
        /// the same context type still gets the first context.
        /// </summary>
        private readonly Dictionary<Type, DbContext> _contexts = new Dictionary<Type, DbContext>();

        public EfUnitOfWork(IIocResolver iocResolver, IConnectionStringResolver connectionStringResolver,
            IUnitOfWorkDefaultOptions defaultOptions, IUnitOfWorkFilterExecuter filterExecuter)
            : base(connectionStringResolver, defaultOptions, filterExecuter)
        {
            _iocResolver = iocResolver;
        }

        public TDbContext GetOrCreateDbContext<TDbContext>() where TDbContext : DbContext
        {
            if (!_contexts.TryGetValue(typeof(TDbContext), out var context))
            {
                var args = new ConnectionStringResolveArgs(null) { ["DbContextType"] = typeof(TDbContext) };
                var nameOrConnectionString = ResolveConnectionString(args);
                // Unlike ABP, this stub applies no data filters to the new context.
                context = _iocResolver.Resolve<TDbContext>(new { nameOrConnectionString });
                _contexts[typeof(TDbContext)] = context;
            }

            return (TDbContext)context;
        }

        public override void SaveChanges()
        {
            foreach (var context in _contexts.Values)
            {
                context.SaveChanges();
            }
        }

        public override async Task SaveChangesAsync()
        {
            foreach (var context in _contexts.Values)
            {
                await context.SaveChangesAsync();
            }
        }

        /// <summary>
        /// Completion only saves each context in turn. ABP also commits the unit of work's
        /// transaction when the unit of work is transactional, but no transaction is begun here, so
        /// a context saved before another one fails stays saved.
        /// </summary>
        protected override void CompleteUow() => SaveChanges();

        protected override Task CompleteUowAsync() => SaveChangesAsync();

        protected override void DisposeUow()
        {
            foreach (var context in _contexts.Values)
            {
                _iocResolver.Release(context);
            }

            _contexts.Clear();
        }
    }

    /// <summary>
    /// Registers every concrete DbContext of an assembly registered by convention.
    /// </summary>
    public class DbContextConventionalRegistrar : IConventionalDependencyRegistrar
    {
        public void RegisterAssembly(IConventionalRegistrationContext context)
        {
            context.IocManager.IocContainer.Register(
                Classes.FromAssembly(context.Assembly)
                    .BasedOn<DbContext>()
                    .If(type => !type.IsAbstract && !type.IsGenericTypeDefinition)
                    .WithServiceSelf()
                    .LifestyleTransient());
        }
    }

    public class AbpEntityFrameworkModule : AbpModule
    {
        public override void PreInitialize()
        {
            IocManager.AddConventionalRegistrar(new DbContextConventionalRegistrar());
            IocManager.IocContainer.Register(
                Component.For<IUnitOfWork>().ImplementedBy<EfUnitOfWork>().LifestyleTransient().IsDefault(),
                Component.For(typeof(IDbContextProvider<>)).ImplementedBy(typeof(UnitOfWorkDbContextProvider<>)).LifestyleTransient());
        }
    }
}

namespace Abp.EntityFramework.Repositories
{
    /// <summary>
    /// AbpRepositoryBase's abstract members over the provider's context.
    /// </summary>
    public class EfRepositoryBase<TDbContext, TEntity, TPrimaryKey> : AbpRepositoryBase<TEntity, TPrimaryKey>
        where TDbContext : DbContext
        where TEntity : class, IEntity<TPrimaryKey>
    {
        private readonly IDbContextProvider<TDbContext> _dbContextProvider;

        public EfRepositoryBase(IDbContextProvider<TDbContext> dbContextProvider)
        {
            _dbContextProvider = dbContextProvider;
        }

        public virtual TDbContext Context => _dbContextProvider.GetDbContext();

        public virtual DbSet<TEntity> Table => Context.Set<TEntity>();

        public override IQueryable<TEntity> GetAll() => Table;

        public override Task<IQueryable<TEntity>> GetAllAsync() => Task.FromResult(GetAll());

        public override TEntity Insert(TEntity entity) => Table.Add(entity);

        public override TEntity Update(TEntity entity)
        {
            AttachIfNot(entity);
            Context.Entry(entity).State = EntityState.Modified;
            return entity;
        }

        public override void Delete(TEntity entity)
        {
            AttachIfNot(entity);
            Table.Remove(entity);
        }

        public override void Delete(TPrimaryKey id)
        {
            var entity = Table.Local.FirstOrDefault(e => EqualityComparer<TPrimaryKey>.Default.Equals(e.Id, id))
                         ?? FirstOrDefault(id);
            if (entity != null)
            {
                Delete(entity);
            }
        }

        protected virtual void AttachIfNot(TEntity entity)
        {
            if (!Table.Local.Contains(entity))
            {
                Table.Attach(entity);
            }
        }
    }
}
