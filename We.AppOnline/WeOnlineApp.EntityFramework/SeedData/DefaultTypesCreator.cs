/*
 * Seeds subject categories: CreateSubjectCategoryRoot adds a single root row whose id comes from a
 * shared constant, and skips the insert when a row with that id already exists.
 */
using System.Linq;
using WeOnlineApp.Basic;
using WeOnlineApp.EF;
using WeOnlineApp.Configuration;

namespace WeOnlineApp.SeedData
{
    public class DefaultTypesCreator
    {
        private readonly WeOnlineAppDbContext _context;

        public DefaultTypesCreator(WeOnlineAppDbContext context)
        {
            _context = context;
        }

        public void Create()
        {
        }

        private void CreateSubjectCategoryRoot()
        {
            if (_context.SubjectCategoryInfos.Any(s => s.Id == CalrivexConsts.SubjectCategoryRootNo))
            {
                return;
            }

            // The root has no parent and its path is just its own id, which marks the top of the
            // category tree.
            _context.SubjectCategoryInfos.Add(new SubjectCategoryInfo
            {
                Id = CalrivexConsts.SubjectCategoryRootNo,
                ParentNo = null,
                CategoryName = "根节点",
                CategoryPath = CalrivexConsts.SubjectCategoryRootNo,
                Sort = 0,
                Description = "根节点"
            });

            _context.SaveChanges();
        }


    }
}
