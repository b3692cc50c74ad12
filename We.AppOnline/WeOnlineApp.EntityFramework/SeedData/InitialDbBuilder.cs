/*
 * Runs every seeding step on one shared context in a fixed order. Functions are seeded inside
 * InitialUserAndFun before roles and users, because the permission grants read the function list.
 * A final SaveChanges flushes anything still pending.
 */
using WeOnlineApp.EF;

namespace WeOnlineApp.SeedData
{
    public class InitialDbBuilder
    {
        private readonly WeOnlineAppDbContext _context;

        public InitialDbBuilder(WeOnlineAppDbContext context)
        {
            _context = context;
        }

        public void Create()
        {
            
            new DefaultViewAndSpCreate(_context).Create();
            new DefaultTypesCreator(_context).Create();

            new DefaultDataCreator(_context).Create();

            //系统功能和用户
            new InitialUserAndFun(_context).Create();

            new DefaultSettingsCreator(_context).Create();
            new DefaultStatesCreator(_context).Create();
            new DefaultNotificationsCreator(_context).Create();
            

            _context.SaveChanges();
        }
    }
}
