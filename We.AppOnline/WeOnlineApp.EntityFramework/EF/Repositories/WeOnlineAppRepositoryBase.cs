/*
 * Base classes for this application's Entity Framework repositories, binding the ABP repository
 * base to WeOnlineAppDbContext and taking the context through a provider.
 */
using Abp.Domain.Entities;
using Abp.EntityFramework;
using Abp.EntityFramework.Repositories;

namespace WeOnlineApp.EF.Repositories
{
    public abstract class WeOnlineAppRepositoryBase<TEntity, TPrimaryKey> : EfRepositoryBase<WeOnlineAppDbContext, TEntity, TPrimaryKey>
        where TEntity : class, IEntity<TPrimaryKey>
    {
        protected WeOnlineAppRepositoryBase(IDbContextProvider<WeOnlineAppDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }
    }

    /// <summary>
    /// Shorthand for entities with int keys, so they need not state the key type.
    /// </summary>
    public abstract class WeOnlineAppRepositoryBase<TEntity> : WeOnlineAppRepositoryBase<TEntity, int>
        where TEntity : class, IEntity<int>
    {
        protected WeOnlineAppRepositoryBase(IDbContextProvider<WeOnlineAppDbContext> dbContextProvider)
            : base(dbContextProvider)
        {
        }
    }
}
