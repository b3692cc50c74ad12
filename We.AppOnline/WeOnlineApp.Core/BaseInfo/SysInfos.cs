/*
 * Entity types for the Sys_ tables, each full-audited with an int key and User as auditor.
 * SysState rows label codes, and SysFunction rows form a tree linked from ParentNo to a parent's
 * FunctionNo. SysHelp adds no column of its own, and SysAttachFile is bound to one tenant.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Domain.Entities;
using Abp.Domain.Entities.Auditing;
using WeOnlineApp.Authorization.Users;

namespace WeOnlineApp.BaseInfo
{
    /// <summary>
    /// The display label of one code of one column of one table.
    /// </summary>
    [Table("Sys_States")]
    public class SysState : FullAuditedEntity<int, User>
    {
        public virtual string StateNo { get; set; }
        public virtual string StateName { get; set; }
        public virtual string TableName { get; set; }
        public virtual string ColumnName { get; set; }
        public virtual string CodeValue { get; set; }
        public virtual string DisplayValue { get; set; }
    }

    /// <summary>
    /// A node of the function tree: a catalog, menu or button (FunctionType, a PermissionType
    /// value) under ParentNo, granted through PermissionName.
    /// </summary>
    [Table("Sys_Functions")]
    public class SysFunction : FullAuditedEntity<int, User>
    {
        /// <summary>
        /// StringLength bounds the column so it can carry an index; on SQL Server an unbounded
        /// nvarchar(max) column cannot be an index key.
        /// </summary>
        [Index]
        [StringLength(64)]
        public virtual string FunctionNo { get; set; }

        /// <summary>
        /// Holds the parent's FunctionNo; the seeded root has "0" here.
        /// </summary>
        public virtual string ParentNo { get; set; }
        public virtual string FunctionName { get; set; }

        [Index]
        [StringLength(256)]
        public virtual string PermissionName { get; set; }

        public virtual int FunctionType { get; set; }
        public virtual string Controller { get; set; }
        public virtual string Action { get; set; }
        public virtual string Icon { get; set; }
        public virtual int Sort { get; set; }
        /// <summary>
        /// Seeded values are 0 for the root, 2 for a menu and 3 for a button under it.
        /// </summary>
        public virtual int Depth { get; set; }
        public virtual string Class { get; set; }
        public virtual string Script { get; set; }
        public virtual string Url { get; set; }
        public virtual bool NeedAuth { get; set; }
    }

    [Table("Sys_SysHelps")]
    public class SysHelp : FullAuditedEntity<int, User>
    {
    }

    [Table("Sys_AttachFiles")]
    public class SysAttachFile : FullAuditedEntity<int, User>, IMustHaveTenant
    {
        /// <summary>
        /// Through IMustHaveTenant, ABP filters queries on this entity by the current tenant's
        /// TenantId.
        /// </summary>
        [Index]
        public virtual int TenantId { get; set; }
    }
}
