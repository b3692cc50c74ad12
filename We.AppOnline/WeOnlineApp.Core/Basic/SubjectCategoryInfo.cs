using System.ComponentModel.DataAnnotations.Schema;
using Abp.Domain.Entities.Auditing;
using WeOnlineApp.Authorization.Users;

namespace WeOnlineApp.Basic
{
    /// <summary>
    /// A node of the subject category tree. CategoryPath lists the ids from the root down to this
    /// node, joined by commas.
    /// </summary>
    [Table("Base_SubjectCategories")]
    public class SubjectCategoryInfo : AuditedEntity<string, User>
    {
        public virtual string ParentNo { get; set; }

        [ForeignKey("ParentNo")]
        public virtual SubjectCategoryInfo Parent { get; set; }

        public virtual string CategoryName { get; set; }
        public virtual string CategoryPath { get; set; }
        public virtual int Sort { get; set; }
        public virtual string Description { get; set; }
    }

    /// <summary>
    /// The kind of record a number is drawn for; its value is the number's three digits after "JY".
    /// </summary>
    public enum DataLibType
    {
        SubjectCategory = 1
    }
}
