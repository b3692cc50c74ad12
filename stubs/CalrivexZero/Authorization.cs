// Stand-in for the CalrivexZero framework's authorization and system tables, which no registry
// serves. Each holds the key, the columns its table's keys and indexes name, and what the seed sets.
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Domain.Entities;
using Abp.Domain.Entities.Auditing;
using CalrivexZero.Authorization.Base.SystemInfo;
using CalrivexZero.Authorization.Users;

namespace CalrivexZero.Authorization.Base.Roles
{
    public abstract class RoleBase : FullAuditedEntity<int>, IMayHaveTenant
    {
        protected RoleBase()
        {
        }

        protected RoleBase(int? tenantId, string name, string displayName)
        {
            TenantId = tenantId;
            Name = name;
            DisplayName = displayName;
        }

        [Index]
        public virtual int? TenantId { get; set; }

        [Index]
        [StringLength(32)]
        public virtual string Name { get; set; }

        public virtual string DisplayName { get; set; }

        public virtual bool IsStatic { get; set; }
    }
}

namespace CalrivexZero.Authorization.Base.Users
{
    public abstract class UserBase : FullAuditedEntity<long>, IMayHaveTenant
    {
        [Index]
        public virtual int? TenantId { get; set; }

        [Index]
        [StringLength(256)]
        public virtual string UserName { get; set; }

        public virtual string NormalizedUserName { get; set; }

        [Index]
        [StringLength(256)]
        public virtual string EmailAddress { get; set; }

        public virtual string NormalizedEmailAddress { get; set; }

        [Index]
        [StringLength(32)]
        public virtual string PhoneNumber { get; set; }

        public virtual bool IsEmailConfirmed { get; set; }

        public virtual bool IsActive { get; set; }

        [ForeignKey("UserId")]
        public virtual ICollection<UserRole> Roles { get; set; }

        [ForeignKey("UserId")]
        public virtual ICollection<SysSetting> Settings { get; set; }

        /// <summary>
        /// Fills the upper-case forms that name and email lookups compare with.
        /// </summary>
        public virtual void SetNormalizedNames()
        {
            NormalizedUserName = UserName?.ToUpperInvariant();
            NormalizedEmailAddress = EmailAddress?.ToUpperInvariant();
        }
    }
}

namespace CalrivexZero.Authorization.Users
{
    [Table("Sys_UserRoles")]
    public class UserRole : Entity<long>, IMayHaveTenant
    {
        public UserRole()
        {
        }

        public UserRole(int? tenantId, long userId, int roleId)
        {
            TenantId = tenantId;
            UserId = userId;
            RoleId = roleId;
        }

        [Index]
        public virtual int? TenantId { get; set; }

        public virtual long UserId { get; set; }

        public virtual int RoleId { get; set; }
    }
}

namespace CalrivexZero.Authorization.Base.Permissions
{
    /// <summary>
    /// A grant of Name to the role or user that Master and MasterValue name.
    /// </summary>
    [Table("Sys_Permissions")]
    public class PermissionSetting : Entity<long>, IMayHaveTenant
    {
        [Index]
        public virtual int? TenantId { get; set; }

        public virtual string Name { get; set; }

        public virtual bool IsGranted { get; set; }

        public virtual int Master { get; set; }

        public virtual string MasterValue { get; set; }
    }
}

namespace CalrivexZero.Permissions
{
    public enum PermissionGrantedType
    {
        Role = 1,
        Racf = 2
    }
}

namespace CalrivexZero.Authorization.Base.SystemInfo
{
    [Table("Sys_Settings")]
    public class SysSetting : Entity<long>, IMayHaveTenant
    {
        public SysSetting()
        {
        }

        public SysSetting(int? tenantId, long? userId, string name, string value, string displayName, int? type)
        {
            TenantId = tenantId;
            UserId = userId;
            Name = name;
            Value = value;
            DisplayName = displayName;
            Type = type;
        }

        [Index("IX_TenantId_Name_UserId", 1)]
        public virtual int? TenantId { get; set; }

        [Index("IX_TenantId_Name_UserId", 2)]
        [StringLength(256)]
        public virtual string Name { get; set; }

        [Index("IX_TenantId_Name_UserId", 3)]
        public virtual long? UserId { get; set; }

        public virtual string Value { get; set; }

        public virtual string DisplayName { get; set; }

        public virtual int? Type { get; set; }

        public virtual string Description { get; set; }
    }

    /// <summary>
    /// The running counter of one kind of id: LastId is the last one handed out, Step how many a
    /// reservation takes.
    /// </summary>
    [Table("Sys_AppGuids")]
    public class SysAppGuid : Entity
    {
        [Index]
        public virtual short IdType { get; set; }

        public virtual int LastId { get; set; }

        public virtual short Step { get; set; }
    }
}
