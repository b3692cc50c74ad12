/*
 * Empties the notifications table, then inserts two notification definitions by name, each with
 * Info severity and a new Guid id. Because the table is truncated first, the check in
 * CreateNotifications can only skip a name that is passed twice in one run.
 */
using System;
using System.Linq;
using Abp.Notifications;
using WeOnlineApp.Authorization.Roles;
using WeOnlineApp.Authorization.Users;
using WeOnlineApp.EF;

namespace WeOnlineApp.SeedData
{
    public class DefaultNotificationsCreator
    {
        private readonly WeOnlineAppDbContext _context;

        public DefaultNotificationsCreator(WeOnlineAppDbContext context)
        {
            _context = context;
        }

        public void Create()
        {
            _context.TruncateTable("[dbo].[Sys_Notifications]");
            CreateNotifications("UserWelcomeMsg");
            CreateNotifications("UserSendMsg");
        }

        private void CreateNotifications(string name,
            NotificationSeverity severity = NotificationSeverity.Info)
        {
            if (_context.Notifications.Any(s => s.NotificationName == name))
            {
                return;
            }

            _context.Notifications.Add(new NotificationInfo
            {
                Id = Guid.NewGuid(),
                NotificationName = name,
                Severity = severity,
            });

            // Each definition is saved on its own, so a later failure leaves the earlier rows
            // stored.
            _context.SaveChanges();
        }
    }
}
