/*
 * Creates the host administrator and system users, the default tenant, and that tenant's Admin and
 * System roles along with its admin and system users, each only when a lookup by name finds
 * nothing. After each user or role is found or made, every active function is granted to it,
 * skipping names already granted, so reruns fill gaps without duplicating rows. Inserts are saved
 * right away because the generated ids are needed for the grant rows and the user-role link.
 */
using System.Linq;
using Abp.MultiTenancy;

using WeOnlineApp.Authorization.Roles;
using WeOnlineApp.MultiTenancy;
using WeOnlineApp.Authorization.Users;
using WeOnlineApp.EF;
using WeOnlineApp.BaseInfo;
using CalrivexZero.Permissions;
using CalrivexZero.Authorization.Users;
using WeOnlineApp.Configuration;
using CalrivexZero.Authorization.Base.SystemInfo;
using CalrivexZero.Authorization.Base.Permissions;
using CalrivexZero.Authorization.Base.Roles;
using CalrivexZero.Authorization.Base.Users;

namespace WeOnlineApp.SeedData
{
    public class RoleAndUserCreator
    {
        private readonly WeOnlineAppDbContext _context;
        /// <summary>
        /// Starts at the configured default id and is replaced by the real tenant id in
        /// CreateDefaultTenant, which therefore has to run before CreateRolesAndUsers.
        /// </summary>
        private int DefaultTenantId { get; set; }
        public RoleAndUserCreator(WeOnlineAppDbContext context)
        {
            _context = context;
            DefaultTenantId = MultiTenancyConsts.DefaultTenantId;
        }

        public void Create()
        {
            //Host users  ---------------------------------------
            CreateHostUsers();

            //Default tenant    ---------------------------------
            CreateDefaultTenant();
            CreateRolesAndUsers();
        }

        //Host users  ---------------------------------------
        private void CreateHostUsers()
        {
            // Host-level users have a null TenantId; the lookup matches the exact user name.
            var adminUser = _context.Users.FirstOrDefault(u => u.TenantId == null && u.UserName == "administrator"); 
            if (adminUser == null)
            {
                var user = User.CreateHostAdminUser();
                user.SetNormalizedNames();

                adminUser = _context.Users.Add(user);
                // Saving here assigns adminUser.Id, which the grant rows below use as their key.
                _context.SaveChanges();
            }
            // Grants run even when the user already exists, so functions added since the last run
            // are granted too; a grant the user already has is not added again.
            AddUserPermission(adminUser.Id, null);

            var systemUser = _context.Users.FirstOrDefault(u => u.TenantId == null && u.UserName == "systemHost"); 
            if (systemUser == null)
            {
                var user = User.CreateHostSystemUser();
                user.SetNormalizedNames();

                systemUser = _context.Users.Add(user);
                _context.SaveChanges();
            }
            // Passing null keeps these grants at host scope instead of the default tenant.
            AddUserPermission(systemUser.Id, null);
        }

        //Default tenant  ---------------------------------
        private void CreateDefaultTenant()
        {
            // The tenant is found by tenancy name, so an existing row with that name is reused as
            // it is.
            var tenant = _context.Tenants.FirstOrDefault(t => t.TenancyName == "Calrivex");
            if (tenant == null)
            {
                tenant = _context.Tenants.Add(new Tenant("Calrivex", "Calrivex-租主"));
                _context.SaveChanges();
            }
            DefaultTenantId = tenant.Id;
        }



        //Roles    ---------------------------------
        private void CreateRolesAndUsers()
        {
            var adminRole = _context.Roles.FirstOrDefault(r => r.TenantId == DefaultTenantId && r.Name == "Admin");
            if (adminRole == null)
            {
                // The role is created as static, with the host role type and the system account
                // type; an existing Admin role keeps whatever values it already has.
                adminRole = _context.Roles.Add(
                    new Role(DefaultTenantId ,"Admin","Admin") { IsStatic = true,RoleType=(int)RoleType.RoleTypes.Host,AccountType=(int)RoleType.AccountTypes.System }
                    );
                _context.SaveChanges();

                
            }
            // Like user grants, role grants run on every run and add only what is missing.
            AddRolePermission(adminRole.Id);

            //Admin user
            var adminUser = _context.Users.FirstOrDefault(u => u.TenantId == DefaultTenantId && u.UserName == "admin");
            if (adminUser == null)
            {
                adminUser = User.CreateTenantAdminUser(DefaultTenantId);
                adminUser.IsEmailConfirmed = true;
                adminUser.IsActive = true;

                adminUser = _context.Users.Add(adminUser);

                _context.SaveChanges();
            }
            // The default tenantId of 0 makes these grants belong to the default tenant.
            AddUserPermission(adminUser.Id);




            var sysRole = _context.Roles.FirstOrDefault(r => r.TenantId == DefaultTenantId && r.Name == "System");
            if (sysRole == null)
            {
                sysRole = _context.Roles.Add(
                    new Role(DefaultTenantId, "System", "System") { IsStatic = true, RoleType = (int)RoleType.RoleTypes.Host, AccountType = (int)RoleType.AccountTypes.System }
                
                    );
                _context.SaveChanges();
            }
            AddRolePermission(sysRole.Id);


            // If the system user already exists, no role link is added or checked; the link is
            // made only together with a new user.
            var systemUser = _context.Users.FirstOrDefault(u => u.TenantId == DefaultTenantId && u.UserName == "system");
            if (systemUser == null)
            {
                systemUser = User.CreateTenantSystemUser(DefaultTenantId);
                systemUser.IsEmailConfirmed = true;
                systemUser.IsActive = true;
                systemUser = _context.Users.Add(systemUser);

                // This save assigns systemUser.Id, which the role link below needs together with
                // the id of the System role found or made above.
                _context.SaveChanges();

                //Assign System role to system user
                _context.UserRoles.Add(new UserRole(DefaultTenantId, systemUser.Id, sysRole.Id));
                _context.SaveChanges();
            }


        }  //结束CreateRolesAndUsers()



        /// <summary>
        /// A tenantId of 0 means the default tenant; pass null for host scope. Each active function
        /// gets one granted row keyed by the user id as text, unless the user has a row for it already.
        /// </summary>
        private void AddUserPermission(long userId,int? tenantId=0)
        {
            // Example: userId 7 with the default argument gives tenantId = DefaultTenantId and
            // masterValue "7".
            if (tenantId == 0) tenantId = DefaultTenantId;
            var masterValue = userId + "";
            // Existing grant names are read into memory once, so each function is checked against
            // this list without another query.
            var granted = _context.Permissions.Where(p => p.TenantId == tenantId && p.Master == (int)PermissionGrantedType.Racf && p.MasterValue == masterValue).Select(p => p.Name).ToList();
            //授权给系统主要用户/超管
                var functions = _context.SysFunctions.Where(a => a.IsDeleted == false).OrderBy(a => a.CreationTime);
                // Functions come in CreationTime order, so new grant rows are added in the order
                // the functions were created; they are all saved together after the loop.
                foreach (var f in functions)
                {
                    if (granted.Contains(f.PermissionName)) continue;
                    _context.Permissions.Add(new PermissionSetting
                    {
                        Name = f.PermissionName,
                        TenantId = tenantId,
                        IsGranted = true,
                        Master = (int)PermissionGrantedType.Racf,
                        MasterValue =masterValue
                    });
                    
                }

            _context.SaveChanges();
        }

        /// <summary>
        /// Same shape as AddUserPermission, but keyed by role id; the function query is built first
        /// and only runs when the loop starts, after the granted list has been loaded.
        /// </summary>
        private void AddRolePermission(int roleId, int? tenantId = 0)
        {
            //授权给系统主要用户/超管
            var functions = _context.SysFunctions.Where(a => a.IsDeleted == false).OrderBy(a => a.CreationTime);

            if (tenantId == 0) tenantId = DefaultTenantId;
            var masterValue = roleId + "";
            // Role grants are told apart from user grants by Master, so a role and a user with the
            // same numeric id do not collide.
            var granted = _context.Permissions.Where(p => p.TenantId == tenantId && p.Master == (int)PermissionGrantedType.Role && p.MasterValue == masterValue).Select(p => p.Name).ToList();
            //角色授权
            foreach (var f in functions)
            {
                if (granted.Contains(f.PermissionName)) continue;
                _context.Permissions.Add(new PermissionSetting
                {
                    Name = f.PermissionName,
                    TenantId = tenantId,
                    IsGranted = true,
                    Master = (int)PermissionGrantedType.Role,
                    MasterValue = masterValue
                });
            }

            // One save covers every grant row added in the loop.
            _context.SaveChanges();
        }



    }
}
