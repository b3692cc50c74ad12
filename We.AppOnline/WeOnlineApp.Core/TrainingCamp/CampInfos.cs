/*
 * Entities of the training camps. A camp points at a subject category and each play points at its
 * camp. Scores, logs and play users point at their play through PlayNo, and they also carry CampNo
 * as a plain indexed column with no navigation. The database refuses to delete a play that still
 * has score, log or user rows.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Abp.Domain.Entities.Auditing;
using WeOnlineApp.Authorization.Users;
using WeOnlineApp.Basic;

namespace WeOnlineApp.TrainingCamp
{
    /// <summary>
    /// A camp (a drill course) of the subject category SubjectType.
    /// </summary>
    [Table("Train_CampInfos")]
    public class CampInfo : FullAuditedEntity<string, User>
    {
        /// <summary>
        /// Holds the Id of a SubjectCategoryInfo, for example the root "JY000000000000"; the
        /// ForeignKey below binds it.
        /// </summary>
        public virtual string SubjectType { get; set; }

        [ForeignKey("SubjectType")]
        public virtual SubjectCategoryInfo SubjectCategory { get; set; }
    }

    /// <summary>
    /// One play (a run) of a camp.
    /// </summary>
    [Table("Train_CampPlayInfos")]
    public class CampPlayInfo : CreationAuditedEntity<string, User>
    {
        public virtual string CampNo { get; set; }

        [ForeignKey("CampNo")]
        public virtual CampInfo Camp { get; set; }
    }

    [Table("Train_CampPlayScores")]
    public class CampPlayScoreInfo : CreationAuditedEntity<int, User>
    {
        /// <summary>
        /// A copy of the camp id kept for lookups by camp; nothing here checks that it equals the
        /// id of Play.Camp.
        /// </summary>
        [Index]
        [StringLength(128)]
        public virtual string CampNo { get; set; }

        public virtual string PlayNo { get; set; }

        [ForeignKey("PlayNo")]
        public virtual CampPlayInfo Play { get; set; }
    }

    [Table("Train_CampPlayLogs")]
    public class CampPlayLogInfo : CreationAuditedEntity<int, User>
    {
        [Index]
        [StringLength(128)]
        public virtual string CampNo { get; set; }

        public virtual string PlayNo { get; set; }

        [ForeignKey("PlayNo")]
        public virtual CampPlayInfo Play { get; set; }
    }

    /// <summary>
    /// A user taking part in a play.
    /// </summary>
    [Table("Train_CampPlayUsers")]
    public class CampPlayUserInfo : CreationAuditedEntity<int, User>
    {
        [Index]
        [StringLength(128)]
        public virtual string CampNo { get; set; }

        public virtual string PlayNo { get; set; }

        [ForeignKey("PlayNo")]
        public virtual CampPlayInfo Play { get; set; }

        /// <summary>
        /// Id of the User taking part; the database requires that user to exist.
        /// </summary>
        public virtual long PlayUserId { get; set; }

        [ForeignKey("PlayUserId")]
        public virtual User PlayUser { get; set; }
    }

    [Table("Train_CampSceneMaps")]
    public class CampSceneMapInfo : CreationAuditedEntity<int, User>
    {
        public virtual string CampNo { get; set; }

        [ForeignKey("CampNo")]
        public virtual CampInfo Camp { get; set; }
    }
}
