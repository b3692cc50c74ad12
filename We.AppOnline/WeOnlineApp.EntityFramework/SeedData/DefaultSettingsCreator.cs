/*
 * Empties Sys_Settings and seeds the default application settings, saving each row on its own.
 * Each row goes to the default tenant unless a tenant id is given, has no user, and uses its
 * display name as description when none is passed.
 */
using Abp.Localization;
using Abp.MultiTenancy;
using System.Linq;
using CalrivexZero.Authorization.Base.SystemInfo;
using WeOnlineApp.EF;

namespace WeOnlineApp.SeedData
{
    public class DefaultSettingsCreator
    {
        private readonly WeOnlineAppDbContext _context;

        public DefaultSettingsCreator(WeOnlineAppDbContext context)
        {
            _context = context;
        }

        public void Create()
        {
            // Because the table is emptied first, the existence check below only stops a name
            // repeated within this list from being added twice.
            ExecuteSql.TruncateTable(_context, "[dbo].[Sys_Settings]");

            AddSettingIfNotExists("默认语言", LocalizationSettingNames.DefaultLanguage, "zh-Hans", "默认语言", 0);
            AddSettingIfNotExists("平台数据中心域名", "WEDATACENTERIP", "http://app.example:5015/", "智慧演练平台数据中心域名", 1);
            AddSettingIfNotExists("平台推演引擎域名", "WEENGINEIP", "http://app.example:5016/", "智慧演练平台推演引擎域名", 1);
            AddSettingIfNotExists("登陆页面背景路径", "LOGINPAGEPATH", "/Content/Image/Upload/", "登陆页面背景的基础路径", 2);
            AddSettingIfNotExists("主页面背景路径", "HOMEPAGEPATH", "/Content/Image/Upload/", "主页面背景的基础路径", 2);
            AddSettingIfNotExists("是否开启接受通知", "RECEIVENOTIFICATIONS", "true", "是否开启接受通知（true:开启、false:禁用)", 2);
            AddSettingIfNotExists("是否多语言", "MULTILANGUAGES", "Y", "是：Y;否：N", 1);
            // Settings given without a type get type 1, so SYSTEMNAME is stored with type 1 and
            // description 系统平台名称.
            AddSettingIfNotExists("系统平台名称", "SYSTEMNAME", "系统管理平台");
            AddSettingIfNotExists("文件路径", "SYSTEMDOWNLOADPATH", "Download/AttachFiles", "上传文件默认路径");
            AddSettingIfNotExists("文件类型", "SYSTEMUPLOADFILEEXT", "jpg,png,pdf,xlsx,xls,doc,docx,zip,rar,mp3,mp4", "系统允许上传的文件类型");
            AddSettingIfNotExists("单文件文件大小(单位：兆)", "SYSTEMUPLOADFILEMAXSIZE", "10", "系统允许上传的单个文件最大值（最小1M、最大100M、非法值取10M）");
            AddSettingIfNotExists("用户默认密码", "SYSTEMUSERPASSWORD", "111222", "新创建用户初始密码");
            AddSettingIfNotExists("页面底部", "HTMLPAGEFOOTER", "<strong>Copyright © 2019 <a href='#'>Sample.Net</a>.</strong> All Rights Reserved.", "页面底部内容");
            AddSettingIfNotExists("GUID前缀", "SystemRecordIdPrefix", "JY", "系统生成的GUID前缀");
            AddSettingIfNotExists("四功五力标签", "SIGONGWULITAG", "对上级,对下级,对相关单位,对媒体|协调力,决策力,掌控力,舆论引导力,研判力", "四功五力标签");
            AddSettingIfNotExists("评估报告标签能力值", "REPORTTAGLEVEL", "30,70", "四功五力标签能力值。0-100内数字从小到大用,分隔。");
            AddSettingIfNotExists("培训营检查关联角色(全局控制)", "EVALCHECKROLE", "N", "是：Y;否：N");
            AddSettingIfNotExists("评估报告名称", "REPORTNAME", "智慧推演平台演练评估报告", "评估报告名称");
            AddSettingIfNotExists("评估报告公司名称", "REPORTCOMPANY", "示例单位", "评估报告公司名称");
        }

        /// <summary>
        /// type and tenantId are nullable. A null tenantId is replaced, while a null type is passed
        /// on as it is.
        /// </summary>
        private void AddSettingIfNotExists(string displayName, string name, string value, string desc = null, int? type = 1, int? tenantId = null)
        {
            if (tenantId is null)
            {
                // Resolved before the lookup, so the check and the new row use the same tenant id.
                tenantId = MultiTenancyConsts.DefaultTenantId;
            }
            // Matches on name, tenant and a null user, so a user-level row with the same name does
            // not block the tenant-level one.
            if (_context.Settings.Any(s => s.Name == name && s.TenantId == tenantId && s.UserId == null))
            {
                return;
            }


            _context.Settings.Add(new SysSetting(tenantId, null, name, value, displayName, type) {Description = desc ?? displayName});

            _context.SaveChanges();
        }
    }
}
