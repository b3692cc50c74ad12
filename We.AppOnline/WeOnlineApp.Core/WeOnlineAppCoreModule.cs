/*
 * Registers this assembly's classes with ABP's IoC container by convention when the module
 * initialises.
 */
using System.Reflection;
using Abp.Modules;

namespace WeOnlineApp
{
    public class WeOnlineAppCoreModule : AbpModule
    {
        public override void Initialize()
        {
            IocManager.RegisterAssemblyByConvention(Assembly.GetExecutingAssembly());
        }
    }
}
