/*
 * Rebuilds the lookup table that maps a code stored in a given table's column to a display text,
 * with the state name grouping related codes. Create truncates the table and then adds each
 * (table, column, code) triple once, saving after every row. Enum-backed codes go through the int
 * overload, which turns the number into its decimal text. Codes that are not enum members, such as
 * the true/false flags, are passed as text directly.
 */
using System;
using System.Linq;
using WeOnlineApp.BaseInfo;
using WeOnlineApp.EF;

namespace WeOnlineApp.SeedData
{
    public class DefaultStatesCreator
    {
        private readonly WeOnlineAppDbContext _context;

        public DefaultStatesCreator(WeOnlineAppDbContext context)
        {
            _context = context;
        }

        public void Create()
        {
            // Because of the truncate, the duplicate checks below only guard against a triple that
            // repeats within this list, and rows added by hand are lost on each run.
            _context.TruncateTable("[dbo].[Sys_States]");
            CreateState("培训营状态", "Camp", "State", (int)StateType.Camps.Inactive, "未激活");
            CreateState("培训营状态", "Camp", "State", (int)StateType.Camps.Active, "已激活");

            CreateState("演练状态", "CampGame", "State", (int)StateType.CampGames.BeReady, "准备中");
            CreateState("演练状态", "CampGame", "State", (int)StateType.CampGames.Running, "运行中");
            CreateState("演练状态", "CampGame", "State", (int)StateType.CampGames.TimeOut, "超时结束");
            CreateState("演练状态", "CampGame", "State", (int)StateType.CampGames.Ended, "已结束");

            CreateState("参演者类型", "Player", "Type", (int)StateType.Players.Create, "创建者");
            CreateState("参演者类型", "Player", "Type", (int)StateType.Players.Join, "参与成员");

            CreateState("参演者状态", "Player", "State", (int)StateType.Players.BeReady, "准备中");
            CreateState("参演者状态", "Player", "State", (int)StateType.Players.Ready, "已准备");
            CreateState("参演者状态", "Player", "State", (int)StateType.Players.Running, "运行中");
            CreateState("参演者状态", "Player", "State", (int)StateType.Players.Exit, "已退出");
            CreateState("参演者状态", "Player", "State", (int)StateType.Players.Ended, "已结束");

            // These codes are text, not enum values; the two rows share the same table and column
            // and differ only by code, so both are kept.
            CreateState("激活状态", "Active", "Status", "false", "锁定");
            CreateState("激活状态", "Active", "Status", "true", "激活");

            CreateState("性别", "Gender", "Type", (int)UserInfoType.Gender.Man, "男");
            CreateState("性别", "Gender", "Type", (int)UserInfoType.Gender.Lady, "女");

            CreateState("用户角色类型", "UserRole", "UserRoleType", (int)RoleType.RoleTypes.Host, "超级管理员");
            CreateState("用户角色类型", "UserRole", "UserRoleType", (int)RoleType.RoleTypes.System, "系统用户");
            CreateState("用户角色类型", "UserRole", "UserRoleType", (int)RoleType.RoleTypes.Common, "普通用户");

            CreateState("账号类型", "Account", "AccountType", (int)RoleType.AccountTypes.System, "系统用户");
            CreateState("账号类型", "Account", "AccountType", (int)RoleType.AccountTypes.Guest, "来宾用户");

            CreateState("菜单类型", "Function", "FunctionType", (int)PermissionType.Dir, "目录");
            CreateState("菜单类型", "Function", "FunctionType", (int)PermissionType.Menu, "菜单");
            CreateState("菜单类型", "Function", "FunctionType", (int)PermissionType.Btn, "按钮");
            CreateState("菜单类型", "Function", "FunctionType", (int)PermissionType.None, "不显示");

            // The help classification has a single code, the text "0", given directly rather than
            // through an enum.
            CreateState("帮助类别", "SysHelp", "Classification", "0", "系统帮助");
        }


        /// <summary>
        /// Skips the insert when a row with the same table, column and code already exists,
        /// whatever its name or display text, so changing the display text here does not update a
        /// stored row.
        /// </summary>
        private void CreateState(string name,string tableName,string columnName,string codeValue,string displayValue)
        {
            if (_context.SysStates.Any(s => s.TableName== tableName && s.ColumnName == columnName && s.CodeValue ==codeValue ))
            {
                return;
            }

            // StateNo is a new Guid formatted with "N": 32 hex digits with no hyphens.
            _context.SysStates.Add(new SysState
            {
                StateNo = Guid.NewGuid().ToString("N"),
                StateName = name,
                TableName =tableName,
                ColumnName = columnName,
                CodeValue =codeValue,
                DisplayValue =displayValue
            });

            _context.SaveChanges();
        }

        /// <summary>
        /// Works like the text overload once the code is converted; for example, an enum value of 3
        /// is stored and compared as "3".
        /// </summary>
        private void CreateState(string name, string tableName, string columnName, int codeValue, string displayValue)
        {
            // The text is made before the query: LINQ to Entities can't translate string.Format.
            var code = $"{codeValue}";
            if (_context.SysStates.Any(s => s.TableName == tableName && s.ColumnName == columnName && s.CodeValue == code))
            {
                return;
            }

            _context.SysStates.Add(new SysState
            {
                StateNo = Guid.NewGuid().ToString("N"),
                StateName = name,
                TableName = tableName,
                ColumnName = columnName,
                CodeValue = code,
                DisplayValue = displayValue
            });

            _context.SaveChanges();
        }




    }
}
