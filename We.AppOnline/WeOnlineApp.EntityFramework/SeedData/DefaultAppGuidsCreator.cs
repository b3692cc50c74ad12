/*
 * Seeds one id counter row per id type into SysAppGuids and saves each new row at once. Types 0
 * and 1 start at 100000, type 2 starts at 1000, and all of them step by 1.
 */
using System.Linq;
using CalrivexZero.Authorization.Base.SystemInfo;
using WeOnlineApp.EF;

namespace WeOnlineApp.SeedData
{
    public class DefaultAppGuidsCreator
    {
        private readonly WeOnlineAppDbContext _context;

        public DefaultAppGuidsCreator(WeOnlineAppDbContext context)
        {
            _context = context;
        }

        public void Create()
        {
            // Only missing counters are added; one already there keeps the last id it gave out.

            AddAppGuidIfNotExists(0,100000);
            AddAppGuidIfNotExists(1,100000);
            AddAppGuidIfNotExists(2,1000);
        }


        private void AddAppGuidIfNotExists(short type, int start = 100000, short step = 1)
        {
            // The existence check looks at IdType only, so a row already there with another start
            // or step is left unchanged.
            if (_context.SysAppGuids.Any(s => s.IdType == type))
            {
                return;
            }
            _context.SysAppGuids.Add(new SysAppGuid() {IdType = type,LastId = start,Step = step});
            _context.SaveChanges();
        }
    }
}
