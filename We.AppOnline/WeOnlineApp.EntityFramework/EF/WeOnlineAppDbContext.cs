/*
 * Defines the Entity Framework context for the application. It extends the CalrivexZero context
 * for tenants, roles and users with sets for subject categories, training camps, questions,
 * attachments and system tables. Each constructor only passes its connection details on to the
 * base. When the model is built, the base configuration runs first and cascade delete is then
 * turned off by convention.
 */
using System.Data.Common;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using CalrivexZero.EntityFramework;
using WeOnlineApp.Authorization.Roles;
using WeOnlineApp.Authorization.Users;
using WeOnlineApp.MultiTenancy;
using WeOnlineApp.BaseInfo;
using WeOnlineApp.Basic;
using WeOnlineApp.Question;
using WeOnlineApp.TrainingCamp;

namespace WeOnlineApp.EF
{
    public class WeOnlineAppDbContext : CalrivexZeroDbContext<Tenant, Role, User>
    {
        public IDbSet<SubjectCategoryInfo> SubjectCategoryInfos { get; set; }
        public IDbSet<CampInfo> CampInfos { get; set; }
        public IDbSet<CampPlayInfo> CampPlayInfos { get; set; }
        public IDbSet<CampPlayScoreInfo> CampPlayScoreInfos { get; set; }
        public IDbSet<CampPlayLogInfo> CampPlayLogInfos { get; set; }
        public IDbSet<CampPlayUserInfo> CampPlayUserInfos { get; set; }
        public IDbSet<CampSceneMapInfo> CampSceneMapInfos { get; set; }
        public IDbSet<QuestionInfo> QuestionInfos { get; set; }
        public IDbSet<QuestionFavoriteInfo> QuestionFavoriteInfos { get; set; }
        public IDbSet<QuestionAnswerInfo> QuestionAnswerInfos { get; set; }
        public IDbSet<SysAttachFile> SysAttachFiles { get; set; }       
        public IDbSet<SysState> SysStates { get; set; }
        public IDbSet<SysFunction> SysFunctions { get; set; }
        public IDbSet<SysHelp> SysHelps { get; set; }

        /// <summary>
        /// Connects through the connection string or name "Default".
        /// </summary>
        public WeOnlineAppDbContext() 
            : base("Default")
        {
        }

        public WeOnlineAppDbContext(string nameOrConnectionString) 
            : base(nameOrConnectionString)
        {
        }

        /// <summary>
        /// Passing false leaves the caller owning the connection, so disposing the context does not
        /// dispose it.
        /// </summary>
        public WeOnlineAppDbContext(DbConnection existingConnection)
            : base(existingConnection, false)
        {
        }

        public WeOnlineAppDbContext(DbConnection existingConnection, bool contextOwnsConnection)
            : base(existingConnection, contextOwnsConnection)
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // The base call comes first so the CalrivexZero mappings are in place before
            // conventions are changed.
            base.OnModelCreating(modelBuilder);
            // With both cascade delete conventions removed, deleting a principal no longer deletes
            // its dependents by default; a relation that needs cascade must turn it on itself.
            modelBuilder.Conventions.Remove<OneToManyCascadeDeleteConvention>();
            modelBuilder.Conventions.Remove<ManyToManyCascadeDeleteConvention>();
        }
    }
}
