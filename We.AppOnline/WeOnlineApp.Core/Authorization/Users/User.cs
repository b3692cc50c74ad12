/*
 * User entity with indexed UserType and AccountType classifiers, audit navigations and four
 * factories for the built-in accounts. Each factory calls Create, which sets AccountType to System
 * and IsActive to true. Host accounts get a null TenantId and tenant accounts get the given one.
 * Both admin factories use the Host type, and both system factories use System.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Domain.Entities.Auditing;
using CalrivexZero.Authorization.Base.Users;
using WeOnlineApp.BaseInfo;

namespace WeOnlineApp.Authorization.Users
{
    public class User : UserBase, IFullAudited<User>
    {
        /// <summary>
        /// A RoleType.RoleTypes value.
        /// </summary>
        [Index]
        public virtual int UserType { get; set; }

        /// <summary>
        /// A RoleType.AccountTypes value.
        /// </summary>
        [Index]
        public virtual int AccountType { get; set; }

        public virtual User CreatorUser { get; set; }

        public virtual User LastModifierUser { get; set; }

        public virtual User DeleterUser { get; set; }

        public static User CreateHostAdminUser() => Create(null, "administrator", RoleType.RoleTypes.Host);

        public static User CreateHostSystemUser() => Create(null, "systemHost", RoleType.RoleTypes.System);

        public static User CreateTenantAdminUser(int tenantId) => Create(tenantId, "admin", RoleType.RoleTypes.Host);

        public static User CreateTenantSystemUser(int tenantId) => Create(tenantId, "system", RoleType.RoleTypes.System);

        /// <summary>
        /// Example: CreateTenantSystemUser(1) yields TenantId 1, UserName "system", UserType 2 and
        /// AccountType 1; Create sets no other property.
        /// </summary>
        private static User Create(int? tenantId, string userName, RoleType.RoleTypes userType)
        {
            return new User
            {
                TenantId = tenantId,
                UserName = userName,
                UserType = (int)userType,
                AccountType = (int)RoleType.AccountTypes.System,
                IsActive = true
            };
        }
    }
}
