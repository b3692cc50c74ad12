using CalrivexZero.ToolCommon.StringModel;
using System.Linq;
using WeOnlineApp.Basic;
using WeOnlineApp.Configuration;
using WeOnlineApp.EF;

namespace WeOnlineApp.SeedData
{
    public class DefaultDataCreator
    {
        private readonly WeOnlineAppDbContext _context;

        public DefaultDataCreator(WeOnlineAppDbContext context)
        {
            _context = context;
        }

        private int Index { get; set; }

        /// <summary>
        /// Builds a record number as "JY" + the type as a 3-digit zero-padded int + the running
        /// Index as 9 digits. roundToTen first rounds Index up to a multiple of 10, roundToFifty to a
        /// multiple of 50, and the increment comes after that, so with Index 23 and roundToTen set
        /// the result ends in 000000031.
        /// </summary>
        private string GetNo(DataLibType type, bool roundToTen = false,bool roundToFifty = false)
        {
            if (roundToTen)
            {
                while (Index % 10 != 0)
                {
                    Index++;
                }
            }

            if (roundToFifty)
            {
                while (Index % 50 != 0)
                {
                    Index++;
                }
            }

            Index++;

            return "JY" +
                   StringHelper.LeftPad(EnumHelper.ToInt(type), 3, "0") +
                   StringHelper.LeftPad(Index, 9, "0");
                   
        }

        public void Create()
        {
            SubjectCategory();


        }

        #region 演练场景类别

        private string scYl { get; set; }
        private string scHz { get; set; }
        private string scTd { get; set; }
        private string scGj { get; set; }
        private string scFx { get; set; }
        private string scPj { get; set; }
        private string scWhp { get; set; }
        /// <summary>
        /// Rebuilds the category tree from scratch. The seven numbers are drawn in a fixed order,
        /// so the same run always gives the same ids, but Index is never reset, and calling this
        /// again on the same instance gives new ids.
        /// </summary>
        public void SubjectCategory()
        {
            // Rows are deleted before being re-added, so the existence check in
            // SubjectCategoryCreate only guards against duplicate ids within one run.
            ExecuteSql.Sql(_context, "DELETE FROM [dbo].[Base_SubjectCategories]");


            scYl = GetNo(DataLibType.SubjectCategory);
            scHz = GetNo(DataLibType.SubjectCategory);
            scTd = GetNo(DataLibType.SubjectCategory);
            scGj = GetNo(DataLibType.SubjectCategory);
            scFx = GetNo(DataLibType.SubjectCategory);
            scPj = GetNo(DataLibType.SubjectCategory);
            scWhp = GetNo(DataLibType.SubjectCategory);

            // Each node is given its parent's path: the root's is its id, and the children of scYl
            // get the root id, then scYl. SubjectCategoryCreate adds the node's own id.
            string path = CalrivexConsts.SubjectCategoryRootNo + "," + scYl;

            SubjectCategoryCreate(CalrivexConsts.SubjectCategoryRootNo, null, "根节点");
            SubjectCategoryCreate(scYl, CalrivexConsts.SubjectCategoryRootNo, "综合演练", CalrivexConsts.SubjectCategoryRootNo);
            SubjectCategoryCreate(scHz, scYl, "高层火灾", path);
            SubjectCategoryCreate(scTd, scYl, "大面积停电", path);
            SubjectCategoryCreate(scGj, scYl, "轨交大客流", path);
            SubjectCategoryCreate(scFx, scYl, "防台防汛", path);
            SubjectCategoryCreate(scPj, scYl, "飞机迫降", path);
            SubjectCategoryCreate(scWhp, scYl, "危化品事故", path);

        }

        private void SubjectCategoryCreate(string id, string pId, string name, string pPath = null)
        {
            if (_context.SubjectCategoryInfos.Any(s => s.Id == id))
            {
                return;
            }
            // CategoryPath is the parent's path plus a comma plus the row's own id, or just the id
            // when there is no path.
            _context.SubjectCategoryInfos.Add(new SubjectCategoryInfo {Id = id, ParentNo = pId, CategoryName = name, CategoryPath = (pPath.IsNotEmpty() ? pPath + "," : "") + id, Sort = 0, Description = name});
            _context.SaveChanges();
        }
        #endregion

    }
}
