/*
 * Seeds functions before roles and users, because the permission grants in RoleAndUserCreator add
 * one row per active function and would miss any function created afterwards.
 */
using WeOnlineApp.EF;

namespace WeOnlineApp.SeedData
{
    public class InitialUserAndFun
    {
        private readonly WeOnlineAppDbContext _context;

        public InitialUserAndFun(WeOnlineAppDbContext context)
        {
            _context = context;
        }

        public void Create()
        {
            new DefaultFunctionsCreator(_context).Create();
            
            new RoleAndUserCreator(_context).Create();
        }
    }
}
