/*
 * Tenant entity with audit navigations to User. The two-argument constructor sets only TenancyName
 * and Name, so ConnectionString stays unset.
 */
using Abp.Domain.Entities.Auditing;
using CalrivexZero.MultiTenancy;
using WeOnlineApp.Authorization.Users;

namespace WeOnlineApp.MultiTenancy
{
    public class Tenant : TenantBase, IFullAudited<User>
    {
        public Tenant()
        {
        }

        public Tenant(string tenancyName, string name)
        {
            TenancyName = tenancyName;
            Name = name;
        }

        public virtual User CreatorUser { get; set; }

        public virtual User LastModifierUser { get; set; }

        public virtual User DeleterUser { get; set; }
    }
}
