/*
 * Role entity: the base role plus two indexed integer classifiers, RoleType and AccountType, and
 * the creator, last-modifier and deleter User navigations that IFullAudited<User> requires.
 */
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Domain.Entities.Auditing;
using CalrivexZero.Authorization.Base.Roles;
using WeOnlineApp.Authorization.Users;

namespace WeOnlineApp.Authorization.Roles
{
    public class Role : RoleBase, IFullAudited<User>
    {
        public Role()
        {
        }

        /// <summary>
        /// Passes tenant, name and display name to RoleBase; RoleType and AccountType stay 0, which
        /// matches no value of their enums.
        /// </summary>
        public Role(int? tenantId, string name, string displayName)
            : base(tenantId, name, displayName)
        {
        }

        /// <summary>
        /// A RoleType.RoleTypes value.
        /// </summary>
        [Index]
        public virtual int RoleType { get; set; }

        /// <summary>
        /// A RoleType.AccountTypes value.
        /// </summary>
        [Index]
        public virtual int AccountType { get; set; }

        public virtual User CreatorUser { get; set; }

        public virtual User LastModifierUser { get; set; }

        public virtual User DeleterUser { get; set; }
    }
}
