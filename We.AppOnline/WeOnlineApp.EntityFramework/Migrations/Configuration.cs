/*
 * Sets up migrations for WeOnlineAppDbContext and seeds initial data after they run.
 */
using System.Data.Entity.Migrations;
using CalrivexZero.EntityFramework;
using CalrivexZero.MultiTenancy;
using WeOnlineApp.EF;
using WeOnlineApp.SeedData;
using EntityFramework.DynamicFilters;

namespace WeOnlineApp.Migrations
{
    public sealed class Configuration : DbMigrationsConfiguration<WeOnlineAppDbContext>, IMultiTenantSeed
    {
        public TenantBase Tenant { get; set; }

        public Configuration()
        {
            AutomaticMigrationsEnabled = false;
            // Keys this context's rows in the migration history table, keeping them apart from
            // other contexts.
            ContextKey = "AdminSystem-WeOnlineApp";
        }
        protected override void Seed(WeOnlineAppDbContext context)
        {
            // Turns off dynamic filters so the seed builder's queries are not narrowed by them.
            context.DisableAllFilters();
            new InitialDbBuilder(context).Create();
        }
    }
}
