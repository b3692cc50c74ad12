/*
 * Rolls the database back by undoing the initial schema: Down first removes foreign keys, then
 * indexes, then tables, so no table is dropped while another table's constraint still points at
 * it. The class also implements IMigrationMetadata, through which Entity Framework reads the
 * migration's Id, a null source model and a target model stored in the class's resources. Entity
 * Framework runs Down only when the database is migrated to a point before this migration. Every
 * table dropped here loses its rows.
 */
namespace WeOnlineApp.Migrations
{
    using System.Collections.Generic;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    public sealed partial class InitCreate : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// The ResourceManager is bound to this type, so it reads the resources embedded with this
        /// class; only the Target getter uses it, with the key "Target".
        /// </summary>
        private readonly ResourceManager Resources = new ResourceManager(typeof(InitCreate));

        /// <summary>
        /// Entity Framework stores this Id in its migrations history table to tell whether the
        /// migration has been applied, and orders migrations by it. Changing the string would make
        /// a database that already ran this migration see it as new and unapplied.
        /// </summary>
        string IMigrationMetadata.Id
        {
            get { return "202008050851223_InitCreate"; }
        }

        /// <summary>
        /// Returning null means this class supplies no source model, so Entity Framework has no
        /// earlier snapshot from here to compare against.
        /// </summary>
        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            // The resource holds the serialized model as it stands after this migration. Entity
            // Framework compares it with the model built from code to decide whether further
            // schema changes are pending.
            get { return Resources.GetString("Target"); }
        }

        /// <summary>
        /// Foreign keys go first because SQL Server refuses to drop a table that another table's
        /// foreign key still references. Once every constraint listed here is gone, the index and
        /// table drops that follow no longer depend on each other through keys.
        /// </summary>
        public override void Down()
        {
            // DropForeignKey takes the dependent table, the dependent column and the principal
            // table, and finds the constraint by the name Entity Framework builds from them. For
            // example, these arguments give FK_dbo.Sys_Tenants_dbo.Sys_Users_LastModifierUserId,
            // so a constraint stored under any other name would not be matched. Many tables carry
            // the audit columns CreatorUserId, LastModifierUserId and DeleterUserId pointing at
            // Sys_Users, and all of them are released here.
            DropForeignKey("dbo.Sys_Tenants", "LastModifierUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_Tenants", "DeleterUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_Tenants", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_States", "LastModifierUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_States", "DeleterUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_States", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_SysHelps", "LastModifierUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_SysHelps", "DeleterUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_SysHelps", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_Functions", "LastModifierUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_Functions", "DeleterUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_Functions", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_AttachFiles", "LastModifierUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_AttachFiles", "DeleterUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_AttachFiles", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_Roles", "LastModifierUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_Roles", "DeleterUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_Roles", "CreatorUserId", "dbo.Sys_Users");
            // Sys_RoleClaims references Sys_Roles rather than Sys_Users, so this key must go
            // before Sys_Roles can be dropped.
            DropForeignKey("dbo.Sys_RoleClaims", "RoleId", "dbo.Sys_Roles");
            // Train_QuestionInfos links to both Base_SubjectCategories and Train_CampInfos, so
            // both of those tables stay referenced until these keys are removed.
            DropForeignKey("dbo.Train_QuestionInfos", "SubjectCategoryNo", "dbo.Base_SubjectCategories");
            DropForeignKey("dbo.Train_QuestionInfos", "LastModifierUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_QuestionInfos", "DeleterUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_QuestionInfos", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_QuestionInfos", "CampNo", "dbo.Train_CampInfos");
            DropForeignKey("dbo.Train_QuestionAnswerInfos", "QuestionNo", "dbo.Train_QuestionInfos");
            // AnswerNo points back at Train_QuestionAnswerInfos itself; this self-reference is
            // removed like any other constraint.
            DropForeignKey("dbo.Train_QuestionAnswerInfos", "AnswerNo", "dbo.Train_QuestionAnswerInfos");
            DropForeignKey("dbo.Train_QuestionAnswerInfos", "LastModifierUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_QuestionAnswerInfos", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_CampSceneMaps", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_CampSceneMaps", "CampNo", "dbo.Train_CampInfos");
            // Train_CampPlayUsers, Train_CampPlayScores and Train_CampPlayLogs reference
            // Train_CampPlayInfos by PlayNo, and Train_CampPlayInfos in turn references
            // Train_CampInfos. The chain is released from the outer tables inward.
            DropForeignKey("dbo.Train_CampPlayUsers", "PlayUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_CampPlayUsers", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_CampPlayUsers", "PlayNo", "dbo.Train_CampPlayInfos");
            DropForeignKey("dbo.Train_CampPlayScores", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_CampPlayScores", "PlayNo", "dbo.Train_CampPlayInfos");
            DropForeignKey("dbo.Train_CampPlayLogs", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_CampPlayLogs", "PlayNo", "dbo.Train_CampPlayInfos");
            DropForeignKey("dbo.Train_CampPlayInfos", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_CampPlayInfos", "CampNo", "dbo.Train_CampInfos");
            // Train_CampInfos references Base_SubjectCategories through SubjectType, while
            // Base_SubjectCategories references itself through ParentNo. Both keys are removed
            // before either table is dropped.
            DropForeignKey("dbo.Train_CampInfos", "SubjectType", "dbo.Base_SubjectCategories");
            DropForeignKey("dbo.Base_SubjectCategories", "ParentNo", "dbo.Base_SubjectCategories");
            DropForeignKey("dbo.Base_SubjectCategories", "LastModifierUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Base_SubjectCategories", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_CampInfos", "LastModifierUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_CampInfos", "DeleterUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Train_CampInfos", "CreatorUserId", "dbo.Sys_Users");
            // Sys_Settings, Sys_UserRoles, Sys_UserLogins and Sys_UserClaims reference Sys_Users
            // through UserId, unlike the audit columns above.
            DropForeignKey("dbo.Sys_Settings", "UserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_UserRoles", "UserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_UserLogins", "UserId", "dbo.Sys_Users");
            // Sys_Users references itself through its three audit columns, so one user row can
            // name other users as creator, modifier or deleter. These keys close the foreign-key
            // pass.
            DropForeignKey("dbo.Sys_Users", "LastModifierUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_Users", "DeleterUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_Users", "CreatorUserId", "dbo.Sys_Users");
            DropForeignKey("dbo.Sys_UserClaims", "UserId", "dbo.Sys_Users");
            // DropIndex with a column array finds the index by the conventional name built from
            // those columns, here IX_UserId_State_CreationTime. The array must list the columns in
            // the index's own order, because a reordered array names a different index.
            DropIndex("dbo.Sys_NotificationUsers", new[] { "UserId", "State", "CreationTime" });
            DropIndex("dbo.Sys_NotificationUsers", new[] { "TenantId" });
            DropIndex("dbo.Sys_UserLoginAttempts", new[] { "TenancyName", "UserNameOrEmailAddress", "Result" });
            DropIndex("dbo.Sys_UserLoginAttempts", new[] { "UserId", "TenantId" });
            DropIndex("dbo.Sys_UserLoginAttempts", new[] { "TenantId" });
            // Each table indexed on IsDeleted also carries a SoftDelete filter annotation in its
            // DropTable call below, and each table with such an annotation has an IsDeleted index
            // here.
            DropIndex("dbo.Sys_UserAccounts", new[] { "IsDeleted" });
            DropIndex("dbo.Sys_Tenants", new[] { "CreatorUserId" });
            DropIndex("dbo.Sys_Tenants", new[] { "LastModifierUserId" });
            DropIndex("dbo.Sys_Tenants", new[] { "DeleterUserId" });
            DropIndex("dbo.Sys_Tenants", new[] { "IsDeleted" });
            DropIndex("dbo.Sys_NotificationTenants", new[] { "TenantId" });
            DropIndex("dbo.Sys_States", new[] { "CreatorUserId" });
            DropIndex("dbo.Sys_States", new[] { "LastModifierUserId" });
            DropIndex("dbo.Sys_States", new[] { "DeleterUserId" });
            DropIndex("dbo.Sys_States", new[] { "IsDeleted" });
            DropIndex("dbo.Sys_AuditLogs", new[] { "UserId" });
            DropIndex("dbo.Sys_AuditLogs", new[] { "TenantId" });
            DropIndex("dbo.Sys_SysHelps", new[] { "CreatorUserId" });
            DropIndex("dbo.Sys_SysHelps", new[] { "LastModifierUserId" });
            DropIndex("dbo.Sys_SysHelps", new[] { "DeleterUserId" });
            DropIndex("dbo.Sys_SysHelps", new[] { "IsDeleted" });
            DropIndex("dbo.Sys_Functions", new[] { "CreatorUserId" });
            DropIndex("dbo.Sys_Functions", new[] { "LastModifierUserId" });
            DropIndex("dbo.Sys_Functions", new[] { "DeleterUserId" });
            DropIndex("dbo.Sys_Functions", new[] { "IsDeleted" });
            DropIndex("dbo.Sys_Functions", new[] { "PermissionName" });
            DropIndex("dbo.Sys_Functions", new[] { "FunctionNo" });
            DropIndex("dbo.Sys_AttachFiles", new[] { "CreatorUserId" });
            DropIndex("dbo.Sys_AttachFiles", new[] { "LastModifierUserId" });
            DropIndex("dbo.Sys_AttachFiles", new[] { "DeleterUserId" });
            DropIndex("dbo.Sys_AttachFiles", new[] { "IsDeleted" });
            DropIndex("dbo.Sys_AttachFiles", new[] { "TenantId" });
            DropIndex("dbo.Sys_AppGuids", new[] { "IdType" });
            DropIndex("dbo.Sys_RoleClaims", new[] { "RoleId" });
            DropIndex("dbo.Sys_RoleClaims", new[] { "TenantId" });
            DropIndex("dbo.Sys_Roles", new[] { "CreatorUserId" });
            DropIndex("dbo.Sys_Roles", new[] { "LastModifierUserId" });
            DropIndex("dbo.Sys_Roles", new[] { "DeleterUserId" });
            DropIndex("dbo.Sys_Roles", new[] { "IsDeleted" });
            DropIndex("dbo.Sys_Roles", new[] { "AccountType" });
            DropIndex("dbo.Sys_Roles", new[] { "RoleType" });
            DropIndex("dbo.Sys_Roles", new[] { "Name" });
            DropIndex("dbo.Sys_Roles", new[] { "TenantId" });
            DropIndex("dbo.Train_QuestionInfos", new[] { "CreatorUserId" });
            DropIndex("dbo.Train_QuestionInfos", new[] { "LastModifierUserId" });
            DropIndex("dbo.Train_QuestionInfos", new[] { "DeleterUserId" });
            DropIndex("dbo.Train_QuestionInfos", new[] { "IsDeleted" });
            DropIndex("dbo.Train_QuestionInfos", new[] { "CampNo" });
            DropIndex("dbo.Train_QuestionInfos", new[] { "SubjectCategoryNo" });
            DropIndex("dbo.Train_QuestionAnswerInfos", new[] { "CreatorUserId" });
            DropIndex("dbo.Train_QuestionAnswerInfos", new[] { "LastModifierUserId" });
            DropIndex("dbo.Train_QuestionAnswerInfos", new[] { "QuestionNo" });
            DropIndex("dbo.Train_QuestionAnswerInfos", new[] { "AnswerNo" });
            // This four-column index is found under the name
            // IX_NotificationName_EntityTypeName_EntityId_UserId.
            DropIndex("dbo.Sys_NotificationSubscriptions", new[] { "NotificationName", "EntityTypeName", "EntityId", "UserId" });
            DropIndex("dbo.Sys_NotificationSubscriptions", new[] { "TenantId" });
            DropIndex("dbo.Sys_Permissions", new[] { "TenantId" });
            DropIndex("dbo.Train_CampSceneMaps", new[] { "CreatorUserId" });
            DropIndex("dbo.Train_CampSceneMaps", new[] { "CampNo" });
            DropIndex("dbo.Train_CampPlayUsers", new[] { "CreatorUserId" });
            DropIndex("dbo.Train_CampPlayUsers", new[] { "PlayUserId" });
            DropIndex("dbo.Train_CampPlayUsers", new[] { "PlayNo" });
            DropIndex("dbo.Train_CampPlayUsers", new[] { "CampNo" });
            DropIndex("dbo.Train_CampPlayScores", new[] { "CreatorUserId" });
            DropIndex("dbo.Train_CampPlayScores", new[] { "PlayNo" });
            DropIndex("dbo.Train_CampPlayScores", new[] { "CampNo" });
            DropIndex("dbo.Train_CampPlayLogs", new[] { "CreatorUserId" });
            DropIndex("dbo.Train_CampPlayLogs", new[] { "PlayNo" });
            DropIndex("dbo.Train_CampPlayLogs", new[] { "CampNo" });
            DropIndex("dbo.Train_CampPlayInfos", new[] { "CreatorUserId" });
            DropIndex("dbo.Train_CampPlayInfos", new[] { "CampNo" });
            DropIndex("dbo.Base_SubjectCategories", new[] { "CreatorUserId" });
            DropIndex("dbo.Base_SubjectCategories", new[] { "LastModifierUserId" });
            DropIndex("dbo.Base_SubjectCategories", new[] { "ParentNo" });
            // Sys_Settings has one composite index over TenantId, Name and UserId rather than
            // separate ones, so its UserId key has no single-column index to drop.
            DropIndex("dbo.Sys_Settings", new[] { "TenantId", "Name", "UserId" });
            DropIndex("dbo.Sys_UserRoles", new[] { "UserId" });
            DropIndex("dbo.Sys_UserRoles", new[] { "TenantId" });
            DropIndex("dbo.Sys_UserLogins", new[] { "UserId" });
            DropIndex("dbo.Sys_UserLogins", new[] { "TenantId" });
            DropIndex("dbo.Sys_UserClaims", new[] { "UserId" });
            DropIndex("dbo.Sys_UserClaims", new[] { "TenantId" });
            DropIndex("dbo.Sys_Users", new[] { "CreatorUserId" });
            DropIndex("dbo.Sys_Users", new[] { "LastModifierUserId" });
            DropIndex("dbo.Sys_Users", new[] { "DeleterUserId" });
            DropIndex("dbo.Sys_Users", new[] { "IsDeleted" });
            DropIndex("dbo.Sys_Users", new[] { "PhoneNumber" });
            DropIndex("dbo.Sys_Users", new[] { "EmailAddress" });
            DropIndex("dbo.Sys_Users", new[] { "TenantId" });
            DropIndex("dbo.Sys_Users", new[] { "AccountType" });
            DropIndex("dbo.Sys_Users", new[] { "UserType" });
            DropIndex("dbo.Sys_Users", new[] { "UserName" });
            DropIndex("dbo.Train_CampInfos", new[] { "CreatorUserId" });
            DropIndex("dbo.Train_CampInfos", new[] { "LastModifierUserId" });
            DropIndex("dbo.Train_CampInfos", new[] { "DeleterUserId" });
            DropIndex("dbo.Train_CampInfos", new[] { "IsDeleted" });
            DropIndex("dbo.Train_CampInfos", new[] { "SubjectType" });
            // removedAnnotations lists the table annotations registered by
            // EntityFramework.DynamicFilters. Each key combines an entity name and a filter name,
            // and each value is the annotation type's name. Passing them records on the drop
            // operation that these annotations disappear along with the table.
            DropTable("dbo.Sys_NotificationUsers",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_UserNotificationInfo_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_UserLoginAttempts",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_UserLoginAttempt_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_UserAccounts",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_UserAccount_SoftDelete", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_Tenants",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_Tenant_SoftDelete", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_NotificationTenants",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_TenantNotificationInfo_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_States",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_SysState_SoftDelete", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_AuditLogs",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_SysLog_MustHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_SysHelps",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_SysHelp_SoftDelete", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_Functions",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_SysFunction_SoftDelete", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            // Tables with both a tenant filter and a SoftDelete filter list two entries, one for
            // each filter.
            DropTable("dbo.Sys_AttachFiles",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_SysAttachFile_MustHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                    { "DynamicFilter_SysAttachFile_SoftDelete", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            // Sys_AppGuids has no filter annotations, so it is dropped without a
            // removedAnnotations argument.
            DropTable("dbo.Sys_AppGuids");
            DropTable("dbo.Sys_RoleClaims",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_RoleClaim_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_Roles",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_Role_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                    { "DynamicFilter_Role_SoftDelete", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Train_QuestionInfos",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_QuestionInfo_SoftDelete", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Train_QuestionAnswerInfos");
            DropTable("dbo.Sys_NotificationSubscriptions",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_NotificationSubscriptionInfo_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_Notifications");
            // Four different entity names share Sys_Permissions, each with its own MayHaveTenant
            // filter. The table therefore carries four annotations, all removed with it.
            DropTable("dbo.Sys_Permissions",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_DataPermission_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                    { "DynamicFilter_PermissionSetting_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                    { "DynamicFilter_RolePermissionSetting_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                    { "DynamicFilter_UserPermissionSetting_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            // These Train tables and Base_SubjectCategories carry no filter annotations and are
            // dropped plainly. Their foreign keys are already gone, so their relative order does
            // not matter.
            DropTable("dbo.Train_CampSceneMaps");
            DropTable("dbo.Train_CampPlayUsers");
            DropTable("dbo.Train_CampPlayScores");
            DropTable("dbo.Train_CampPlayLogs");
            DropTable("dbo.Train_CampPlayInfos");
            DropTable("dbo.Base_SubjectCategories");
            DropTable("dbo.Sys_Settings",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_SysSetting_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_UserRoles",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_UserRole_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_UserLogins",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_UserLogin_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            DropTable("dbo.Sys_UserClaims",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_UserClaim_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            // Sys_Users carries both a MayHaveTenant and a SoftDelete filter, so both annotations
            // are listed. Its self-referencing audit keys were already removed in the first pass.
            DropTable("dbo.Sys_Users",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_User_MayHaveTenant", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                    { "DynamicFilter_User_SoftDelete", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            // Train_CampInfos is the last annotated table to go. Its dependents' keys and its own
            // SubjectType and audit keys were all removed earlier in this method.
            DropTable("dbo.Train_CampInfos",
                removedAnnotations: new Dictionary<string, object>
                {
                    { "DynamicFilter_CampInfo_SoftDelete", "EntityFramework.DynamicFilters.DynamicFilterDefinition" },
                });
            // The App* tables from Up go in the reverse of their creation order. With no foreign
            // keys among them the order does not matter today, but keeping it reversed means Down
            // still works if constraints are added later. Dropping deletes all data in these tables.
            DropTable("dbo.AppTaskCorrect");
            DropTable("dbo.AppTask");
            DropTable("dbo.AppQuestionLog");
            DropTable("dbo.AppQuestion");
            DropTable("dbo.AppFile");
            DropTable("dbo.AppFaceToken");
            DropTable("dbo.AppExamRelease");
            DropTable("dbo.AppExamRecord");
            DropTable("dbo.AppExamQuestionDetail");
            DropTable("dbo.AppExam");
            DropTable("dbo.AppBankReleaseConut");
            DropTable("dbo.AppBank");
            // After this drop, Down has removed every table and index named in this method. Entity
            // Framework itself deletes this migration's history entry once Down completes.
            DropTable("dbo.AppAttach");
        }
    }
}
