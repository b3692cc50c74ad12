using System.ComponentModel.DataAnnotations.Schema;
using Abp.Domain.Entities.Auditing;
using WeOnlineApp.Authorization.Users;
using WeOnlineApp.Basic;
using WeOnlineApp.TrainingCamp;

namespace WeOnlineApp.Question
{
    /// <summary>
    /// A question of a camp, in a subject category.
    /// </summary>
    [Table("Train_QuestionInfos")]
    public class QuestionInfo : FullAuditedEntity<string, User>
    {
        public virtual string SubjectCategoryNo { get; set; }

        [ForeignKey("SubjectCategoryNo")]
        public virtual SubjectCategoryInfo SubjectCategory { get; set; }

        public virtual string CampNo { get; set; }

        [ForeignKey("CampNo")]
        public virtual CampInfo Camp { get; set; }
    }

    /// <summary>
    /// An answer to a question; AnswerNo points at another answer of the same table.
    /// </summary>
    [Table("Train_QuestionAnswerInfos")]
    public class QuestionAnswerInfo : AuditedEntity<string, User>
    {
        public virtual string QuestionNo { get; set; }

        [ForeignKey("QuestionNo")]
        public virtual QuestionInfo Question { get; set; }

        public virtual string AnswerNo { get; set; }

        [ForeignKey("AnswerNo")]
        public virtual QuestionAnswerInfo Answer { get; set; }
    }

    /// <summary>
    /// A question a user has marked as a favourite.
    /// </summary>
    [Table("Train_QuestionFavoriteInfos")]
    public class QuestionFavoriteInfo : CreationAuditedEntity<int, User>
    {
        public virtual string QuestionNo { get; set; }

        [ForeignKey("QuestionNo")]
        public virtual QuestionInfo Question { get; set; }

        public virtual long UserId { get; set; }

        [ForeignKey("UserId")]
        public virtual User User { get; set; }
    }
}
