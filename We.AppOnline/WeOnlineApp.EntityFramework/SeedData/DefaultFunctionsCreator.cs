/*
 * Rebuilds the menu and permission tree in Sys_Functions. It empties the table, then inserts a
 * root directory, catalogs, menus and buttons, all through CreateFunctions, which the Create*
 * wrappers call with fixed types, icons, scripts and URLs. A row's permission name is its parent's
 * permission name, a dot and its own number, read from the saved parent, so parents must be saved
 * before their children. Along the way the class gathers C# constant lines and XML language
 * entries in its string properties. Write then rewrites PermissionNames.cs and the marked block of
 * the zh-Hans language file in the source tree, found from the running binary's folder.
 */
using CalrivexZero.Authorization.Base.SystemInfo;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using WeOnlineApp.BaseInfo;
using WeOnlineApp.EF;

namespace WeOnlineApp.SeedData
{
    public class DefaultFunctionsCreator
    {
        private readonly WeOnlineAppDbContext _context;

        /// <summary>
        /// The strings and the list are only ever appended to, so a second Create on the same
        /// instance would repeat every constant in PermissionNames.cs.
        /// </summary>
        public DefaultFunctionsCreator(WeOnlineAppDbContext context)
        {
            _context = context;

            // LangStr starts with two line breaks, so the text placed after the start marker
            // begins on a fresh line.
            LangStr = "\r\n\r\n";
            PermissionStr = "";
            LangList = new List<string>();
        }

        public void Create()
        {
                  
            // The raw SQL runs at once and empties the table, so every row below is inserted
            // fresh. The existence check in CreateFunctions then only matters for a number
            // repeated under the same parent within this run.
            _context.Database.ExecuteSqlCommand("TRUNCATE TABLE [dbo].[Sys_Functions]");

            // The root passes path "Pages" and depth 0, so it skips the parent lookup: it gets
            // permission name "Pages", depth 0, parent number "0" and NeedAuth false.
            CreateFunctions("HTSystem", "后台管理系统", "0", (int)PermissionType.Dir, "Index", "Home", "", "fas fa-home", 0, "", "", false, "Pages", 0);

            // Camp, BasicInfo and System each begin with a catalog under HTSystem, so the root
            // must exist first. Inside them each catalog and menu is created before its buttons;
            // otherwise CreateFunctions throws on the missing parent.
            Camp();

            BasicInfo();

            System();

            // Runs after all rows, so the gathered constant and language text is complete.
            Write();
        }

        #region 演练管理
        public void Camp()
        {
            // Worked example: this catalog gets permission Pages.TrainMg at depth 1. The menu
            // below becomes Pages.TrainMg.CampMg at depth 2, with url Train/Camp.
            CreateCatalog("TrainMg", "HTSystem", "演练培训实施", 10, "fa fa-cogs");
            CreateMenu("CampMg", "TrainMg", "演练课程管理", 1, "Camp", "Train");
            // Adds Query, Create, Update and Delete under CampMg, with URLs such as
            // /api/services/app/Camp/Create.
            CreateBtn_Curd("CampMg", "课程", "Camp");
            CreateBtn_Other("Attach","CampMg", "附件配置", 4, "iconfont icon-paperclip", "btnAttach","Camp/AttachFile");
            CreateBtn_Other("Tag", "CampMg", "标签配置", 5, "iconfont icon-tag", "btnTag", "Camp/BehaviorTag");
            // Called directly rather than through CreateBtn_Other, so the url stays empty and gets
            // no API prefix. The row is type None.
            CreateBtn_NotShow("DetailMg", "CampMg", "运行详情", 6, "iconfont icon-news", "");
            CreateBtn_NotShow("ChangeState", "CampMg", "变更状态", 7, "iconfont icon-edit", "");
        }

        #endregion

        #region 基础信息库

        private void BasicInfo()
        {
            CreateCatalog("BasicMg", "HTSystem", "基础信息库", 95, "fa fa-cogs");
            CreateMenu("SubjectCategoryMg", "BasicMg", "课程类别管理", 1, "SubjectCategory", "Basic");
            CreateBtn_Curd("SubjectCategoryMg", "课程类别", "SubjectCategory");
        }
        #endregion

        #region 系统设置

        private void System()
        {
            CreateCatalog("SystemMg", "HTSystem", "系统信息维护", 100, "fa fa-cogs");


            // Here the script argument is "host", and the url is built as BaseSystem/SysTenants.
            CreateMenu("TenantMg", "SystemMg", "租户信息管理", 0, "SysTenants", "BaseSystem","host", "fa fa-bullseye");
            CreateBtn_Curd("TenantMg", "租户", "Tenants");

            CreateMenu("RoleMg", "SystemMg", "角色信息管理", 1, "SysRoles", "BaseSystem", "", "fa fa-users");
            CreateBtn_Curd("RoleMg", "角色", "Roles");
            // A null script falls back to btnAuth in CreateBtn_Other, and the url becomes
            // /api/services/app/Roles/Auth.
            CreateBtn_Other("Auth","RoleMg", "角色授权", 4, "fa fa-cog",null,"Roles/Auth");


            CreateMenu("UserMg", "SystemMg", "用户信息管理", 2, "SysUsers", "BaseSystem", "", "fa fa-user");
            CreateBtn_Curd("UserMg", "用户", "Users");
            CreateBtn_Other("Auth","UserMg", "用户授权", 4, "fa fa-cog",null,"Users/Auth");
            CreateBtn_Other("ResetPassword","UserMg", "重置密码", 5, "fa fa-lock", "btnResetPwd", "Users/ResetPassword");
            CreateBtn_Other("ResetLock","UserMg", "解除登陆锁定", 5, "fa fa-unlock", "btnResetLock", "Users/ResetLock");

            CreateMenu("StateMg", "SystemMg", "系统字典信息管理", 3,"SysStates", "BaseSystem", "", "fa fa-book");
            CreateBtn_Curd("StateMg", "字典", "States");

            CreateMenu("SettingMg", "SystemMg", "系统配置信息管理", 4,"SysSettings", "BaseSystem", "", "fa fa-cog");
            // This menu gets only the hidden Query row and an Update button with sort 2 and url
            // /api/services/app/Settings/Update.
            CreateBtn_Query("SettingMg");
            CreateBtn_Update("配置", "SettingMg", 2, "Settings");



            CreateMenu("HelpMg", "SystemMg", "系统帮助信息管理", 5, "SysHelps", "BaseSystem", "", "fa fa-question");
            CreateBtn_Curd("HelpMg", "帮助", "Helps");

            CreateMenu("FunctionMg", "SystemMg", "功能菜单管理", 6, "SysFunctions", "BaseSystem", "", "fa fa-server");
            CreateBtn_Curd("FunctionMg", "菜单", "Functions");
            CreateBtn_Other("MoveUp", "FunctionMg", "上移菜单", 4, "fa fa-arrow-up", "btnMoveUp", "Functions/MoveUp");
            CreateBtn_Other("MoveDown", "FunctionMg", "下移菜单", 5, "fa fa-arrow-down", "btnMoveDown", "Functions/MoveDown");
            CreateBtn_Other("Refresh", "FunctionMg", "刷新菜单", 6, "fa fa-retweet", "btnRefresh", "Functions/Refresh");

            CreateMenu("LogMg", "SystemMg", "系统日志管理", 7,"SysLogs", "BaseSystem", "", "fa fa-list-alt");
            CreateBtn_Query("LogMg");

            
            
            // These menus sit straight under the root, and their sorts 101 and 102 follow
            // SystemMg's 100.
            CreateMenu("UserHelpInfo", "HTSystem", "系统帮助信息", 101, "Index", "Help", "", "fa fa-question");
            // Passed with isShow false, so it becomes a None row. Its controller and action are
            // empty, so its url is built as "/".
            CreateMenu("UserSysSetting", "HTSystem", "用户配置", 102, "", "", "", "fa fa-cogs", "", null, true, false);
            // isShow false sends these to CreateBtn_NotShow as None rows that still carry the
            // prefixed url, for example /api/services/app/Settings/LoginImage.
            CreateBtn_Other("LoginImage", "UserSysSetting", "配置登陆页背景", 1, "fa fa-cog", "_Admin_btnLoginImage", "Settings/LoginImage", false);
            CreateBtn_Other("HomeImage", "UserSysSetting", "配置主页背景", 2, "fa fa-cog", "_Admin_btnHomeImage", "Settings/HomeImage", false);
            CreateBtn_Other("RefreshCache", "UserSysSetting", "刷新缓存", 3, "fa fa-recycle", "_Admin_btnCache", "Settings/CacheRefresh", false);
            CreateBtn_Other("RefreshLang", "UserSysSetting", "刷新语言包", 4, "fa fa-recycle", "_Admin_btnLang", "Settings/LangRefresh", false);

        }

        #endregion

        #region 基础方法调用

        /// <summary>
        /// Sorts are fixed at 0 to 3. A null url makes each button fall back to the parent number,
        /// giving /api/services/app/CampMg/Create; passing "Roles" gives
        /// /api/services/app/Roles/Create.
        /// </summary>
        private void CreateBtn_Curd(string parentNo, string funName,string url = null)
        {
            CreateBtn_Query(parentNo);
            CreateBtn_Create(funName, parentNo, 1, url);
            CreateBtn_Update(funName, parentNo, 2, url);
            CreateBtn_Delete(funName, parentNo, 3,url);
        }

        private void CreateBtn_Other(string funNo, string parentNo, string funName, int sort,string icon = "far fa-plus-square", string script = null, string url = null, bool isShow = true, bool isApiUrl = true)
        {
            // Defaults are script "btn" plus the number and url parent/number. For example, funNo
            // X under P gives btnX and /api/services/app/P/X. isApiUrl false keeps the bare url.
            script = script ?? $"btn{funNo}";
            url = url ?? $"{parentNo}/{funNo}";
            url = isApiUrl? $"/api/services/app/{url}": url;

            if (isShow)
            {
                CreateBtn(funNo, parentNo, funName, sort, url, icon, script);
            }
            else
            {
                CreateBtn_NotShow(funNo, parentNo, funName, sort, icon, script, url);
            }
        }

        /// <summary>
        /// A visible catalog is a Dir row; a hidden one is a None row.
        /// </summary>
        private void CreateCatalog(string funNo, string parentNo, string funName, int sort, string icon = "fa fa-indent", string script = "", string @class= "",bool auth = true,bool isShow = true)
        {
            if (isShow)
            {
                // Catalogs carry no action, controller or url. The empty url is kept because
                // CreateFunctions only replaces a null one.
                CreateFunctions(funNo, funName, parentNo, (int)PermissionType.Dir, "", "", "", icon, sort, @class, script,auth);
            }
            else
            {
                CreateCatalog_NotShow(funNo, parentNo, funName, sort, icon, @class, script, auth);
            }
        }

        /// <summary>
        /// A visible menu is a Menu row. When url is null, it is built as controller/action.
        /// </summary>
        private void CreateMenu(string funNo, string parentNo, string funName, int sort, string  action, string  controller, string script = "", string icon = "fa fa-bullseye", string @class = "", string url = null, bool auth = true, bool isShow = true)
        {
            url = url ?? $"{controller}/{action}";

            if (isShow)
            {
                CreateFunctions(funNo, funName, parentNo, (int)PermissionType.Menu, action, controller,url , icon, sort, @class, script, auth);
            }
            else
            {
                CreateMenu_NotShow(funNo, parentNo, funName, sort, icon,action,controller,url, @class, script, auth);
            }
        }

        /// <summary>
        /// Creates a None row named Query with an empty url, so the page's view permission exists
        /// without a visible button.
        /// </summary>
        private void CreateBtn_Query(string parentNo,int sort = 0)
        {
            CreateBtn_NotShow("Query", parentNo, "查看页面", sort,"fa fa-eye","btnQuery");
        }

        private void CreateBtn_Create(string funName, string parentNo, int sort = 1, string url = null)
        {
            url = url ?? parentNo;
            CreateBtn("Create", parentNo, $"添加{funName}", sort, $"/api/services/app/{url}/Create","far fa-plus-square","_btnCreate");
        }

        private void CreateBtn_Update(string funName, string parentNo, int sort = 2, string url = null)
        {
            url = url ?? parentNo;
            CreateBtn("Update", parentNo, $"修改{funName}", sort, $"/api/services/app/{url}/Update","far fa-edit","btnUpdate");
        }

        private void CreateBtn_Delete(string funName, string parentNo, int sort = 3, string url = null)
        {
            url = url ?? parentNo;
            CreateBtn("Delete", parentNo, $"删除{funName}", sort, $"/api/services/app/{url}/Delete","far fa-minus-square","btnDelete");
        }

        /// <summary>
        /// Buttons default to class "btn btn-default" and have no action or controller.
        /// </summary>
        private void CreateBtn(string funNo, string parentNo, string funName, int sort, string url, string icon, string script,string @class = "btn btn-default",string action = "", string controller = "",bool auth = true)
        {
            CreateFunctions(funNo, funName, parentNo, (int)PermissionType.Btn, action, controller, url, icon, sort, @class, script, auth);
        }

        /// <summary>
        /// The three _NotShow helpers take the same arguments as their visible forms and differ
        /// only in writing FunctionType None.
        /// </summary>
        private void CreateCatalog_NotShow(string funNo, string parentNo, string funName, int sort, string icon, string @class = "",string script = "", bool auth = true)
        {
            CreateFunctions(funNo, funName, parentNo, (int)PermissionType.None, "", "", "", icon, sort, @class, script, auth);
        }

        private void CreateMenu_NotShow(string funNo, string parentNo, string funName, int sort, string icon, string action, string controller,string url = "", string @class = "", string script = "", bool auth = true)
        {
            CreateFunctions(funNo, funName, parentNo, (int)PermissionType.None, action, controller, url, icon, sort, @class, script, auth);
        }

        private void CreateBtn_NotShow(string funNo, string parentNo, string funName, int sort, string icon, string script, string url = "", string @class = "btn btn-default", string action = "", string controller = "", bool auth = true)
        {
            CreateFunctions(funNo, funName, parentNo, (int)PermissionType.None, action, controller, url, icon, sort, @class, script, auth);
        }

        private void CreateFunctions(string funNo, string funName, string parentNo, int funType, string action, string controller, string url, string icon, int sort, string @class, string script, bool auth = true, string path = "", int? depth = null)
        {
            // Rows are matched on number and parent together, so Create under RoleMg and Create
            // under UserMg are separate rows. When a match exists nothing is inserted, but its
            // constant and language entry are still emitted below.
            SysFunction item = _context.SysFunctions.FirstOrDefault(e => e.FunctionNo == funNo && e.ParentNo == parentNo);
            if (item == null)
            {
                // A given path becomes the permission name with commas turned into dots, for
                // example A,B becomes A.B.
                var permissionName = path.Replace(",", ".");
                if (string.IsNullOrEmpty(path))
                {
                    // Only an empty path triggers this lookup. It matches on FunctionNo alone and
                    // takes the first row, so if two saved rows share that number, whichever the
                    // database returns first is used.
                    var parent = _context.SysFunctions.FirstOrDefault(f => f.FunctionNo == parentNo);
                    if (parent != null)
                    {
                        // For example, parent Pages.SystemMg.RoleMg at depth 2 with funNo Auth
                        // gives Pages.SystemMg.RoleMg.Auth at depth 3. An explicit depth argument
                        // wins over the computed one.
                        permissionName = parent.PermissionName + "." + funNo;
                        depth = depth ?? (parent.Depth + 1);
                    }
                    else
                    {
                        // Reached when the parent has not been saved yet, which is why creation
                        // order in the callers matters.
                        throw new Exception($"未查询到父菜单【{funName}-No:{funNo}-ParentNo:{parentNo}】");
                    }
                }
                // Only a null url falls back to controller/action; an empty string is kept.
                url = url ?? controller + "/" + action;
                item = new SysFunction()
                {
                    FunctionNo = funNo,
                    ParentNo = parentNo,
                    FunctionName = funName,
                    PermissionName = permissionName,
                    FunctionType = funType,
                    Controller = controller,
                    Action = action,
                    Icon = icon,
                    Sort = sort,
                    Depth = depth.GetValueOrDefault(),
                    Class = @class,
                    Script = script,
                    Url = url,
                    NeedAuth = auth
                };
                _context.SysFunctions.Add(item);
                // Each row is saved at once because the parent lookup queries the database and
                // would not see rows that were only added to the context.
                _context.SaveChanges();
            }


            // The constant name is the permission name without dots, so Pages.SystemMg.RoleMg.Auth
            // becomes PagesSystemMgRoleMgAuth.
            string constName = item.PermissionName.Replace(".", "");

            // Appended on every call, without the duplicate check that the language entries get.
            PermissionStr += "             public const string " + constName + " = \"" + item.PermissionName + "\";\r\n";
            // Language entries are kept once per constant name, and the first FunctionName seen
            // wins.
            if (!LangList.Contains(constName))
            {
                LangList.Add(constName);
                LangStr += "    <text name=\"" + constName + "\" value=\"" + item.FunctionName + "\" />\r\n";
            }
        }


        #endregion

        #region 检查权限配置和语言配置

        /// <summary>
        /// Constant names already written into LangStr.
        /// </summary>
        private List<string> LangList { get; set; }

        /// <summary>
        /// XML text elements for the language file, which WriteLang places between its markers.
        /// </summary>
        private string LangStr { get; set; }

        /// <summary>
        /// const string lines that form the body of the PermissionNames class.
        /// </summary>
        private string PermissionStr { get; set; }

        private void Write()
        {

            // The permission file is written first; if it throws, the language file is not
            // touched.
            WritePermission();


            WriteLang();
        }

        private void WritePermission()
        {
            // Empty only when no function was created, and the file is then left as it is.
            if (string.IsNullOrEmpty(PermissionStr))
            {
                return;
            }

            try
            {
                string document = "namespace WeOnlineApp.Authorization\r\n";
                document += "{\r\n";
                document += "    public static class PermissionNames\r\n";
                document += "    {\r\n";
                document += PermissionStr;
                document += "    }\r\n";
                document += "}\r\n";
                // The target is in the source tree, not the output folder, so this works only
                // where GetBasePath resolves.
                string filePath = Path.Combine(GetBasePath(), "WeOnlineApp.Core", "Authorization", "PermissionNames.cs");
                // FileMode.Truncate needs the file to exist and empties it. A missing file throws
                // here and surfaces as a "Permission:" message.
                using (var fileStream = new FileStream(filePath, FileMode.Truncate, FileAccess.ReadWrite))
                {
                    fileStream.Close();
                }
                // Writes UTF-8 from offset 0 of the emptied file; GetBytes adds no byte-order
                // mark.
                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite))
                {
                    fileStream.Seek(0, SeekOrigin.Begin);
                    byte[] bytes = Encoding.UTF8.GetBytes(document);
                    fileStream.Write(bytes, 0, bytes.Length);
                    fileStream.Flush();
                }
            }
            catch (Exception er)
            {
                // Only the inner message is kept; the original exception type and stack trace are
                // dropped.
                throw new Exception("Permission:" + er.Message);
            }
        }

        private void WriteLang()
        {
            if (string.IsNullOrEmpty(LangStr))
            {
                return;
            }
            // The trailing break keeps the end marker on its own line.
            LangStr += "\r\n";
            try
            {
                string filePath = Path.Combine(GetBasePath(), "WeOnlineApp.Web", "Localization", "SourceFiles", "Iwb-zh-Hans.xml");
                string strResult;
                using (var fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                {
                    fileStream.Seek(0, SeekOrigin.Begin);
                    // Reads the whole file with one Read call into a buffer sized to its length,
                    // then decodes it as UTF-8.
                    byte[] bytes = new byte[fileStream.Length];
                    fileStream.Read(bytes, 0, bytes.Length);
                    strResult = Encoding.UTF8.GetString(bytes);

                    string strStart = "<!--FUNCTION AND MENU NAME START-->";
                    string strEnd = "<!--FUNCTION AND MENU NAME END-->";
                    // Both markers must be present. Otherwise the throw below is caught and
                    // wrapped again, so the message starts with "Lang:Lang:".
                    if (!string.IsNullOrEmpty(strResult) && strResult.Contains(strStart) && strResult.Contains(strEnd))
                    {
                        // start is the index just past the start marker, and end is searched from
                        // there, so the end marker found is the first one after it.
                        var start = strResult.IndexOf(strStart, 0, StringComparison.Ordinal) + strStart.Length;
                        var end = strResult.IndexOf(strEnd, start, StringComparison.Ordinal);
                        // Only the text between the markers is replaced, even when it is empty or
                        // appears elsewhere in the file too.
                        strResult = strResult.Substring(0, start) + LangStr + strResult.Substring(end);
                    }
                    else
                    {
                        throw new Exception("Lang:语言配置信息没有生成！");
                    }
                }


                if (!string.IsNullOrEmpty(strResult))
                {
                    // Empties the file, then reopens it in append mode. The length is now 0, so
                    // both the append and the seek to 0 write from the start.
                    using (var fileStream = new FileStream(filePath, FileMode.Truncate, FileAccess.ReadWrite))
                    {
                        fileStream.Close();
                    }
                    using (var fileStream = new FileStream(filePath, FileMode.Append, FileAccess.Write))
                    {
                        byte[] bytes = Encoding.UTF8.GetBytes(strResult);
                        fileStream.Seek(0, SeekOrigin.Begin);
                        fileStream.Write(bytes, 0, bytes.Length);
                        fileStream.Flush();
                    }
                }


            }
            catch (Exception er)
            {
                throw new Exception("Lang:" + er.Message);
            }
        }


        /// <summary>
        /// Walks up from the running binary's directory to the last We.AppOnline folder (the
        /// platform's separator, then "We.AppOnline"), so the source tree must sit on this machine
        /// with that folder name. When no such segment exists, LastIndexOf returns -1 and Substring
        /// throws.
        /// </summary>
        private string GetBasePath()
        {
            var baseDirectory = AppDomain.CurrentDomain.BaseDirectory;
            var folder = Path.DirectorySeparatorChar + "We.AppOnline";
            // For example, X\We.AppOnline\WeOnlineApp.Web\bin\ becomes X\We.AppOnline\, with a
            // trailing separator.
            return Path.Combine(baseDirectory.Substring(0, baseDirectory.LastIndexOf(folder, StringComparison.Ordinal)), "We.AppOnline" + Path.DirectorySeparatorChar);
        }
        #endregion
    }
}
